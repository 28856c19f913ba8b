/*
 * Shows a paged list of notices and the detail of the notice the user selects. Requests go out
 * through the inherited RequestData as a DataRequestParam that names the request type, an optional
 * model and the page. Results come back through OnModelLoaded, which sorts them by request type
 * into NoticeList or NoticeDetail, and each setter raises a property change for the bindings. The
 * constructor, RefreshView and the paging command all ask for the list at CurrentPageNumber, so
 * the page must be set before each request.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.ViewModels;
    using Evvinor.Plugin.StoreLib.WebData;
    using System.Windows.Input;

    public class NoticeListVM : MusicStoreNavigationVMBase, IListPagingVM
    {
        /// <summary>
        /// Built on the first read of ListPagingChangedCommand and then reused, so every binding
        /// gets the same command instance.
        /// </summary>
        private ICommand _listPagingChangedCommand = null;

        /// <summary>
        /// Kept as a string because the paging command passes page numbers as strings. The
        /// constructor sets it to "1".
        /// </summary>
        private string _currentPageNumber = null;
        private bool _isNoticeLoading = false;
        private BbsList _noticeList = null;
        private Bbs _noticeDetail = null;

        public NoticeListVM(INavigationParam param)
            : base(param)
        {
            // The title is set before the null check, so a view built with a null param still has
            // a title.
            this.ViewName = CommonResource.StringResource.MS_RES0038;

            // With a null param the constructor only logs and returns. CurrentPageNumber then
            // stays null and no list is requested.
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[NoticeListVM] param is null");
                return;
            }

            //페이지 번호 항상 초기화해서 들어오자
            this.CurrentPageNumber = "1";
            //항상 새로고침 하도록 한다.
            this.RequestData(new DataRequestParam(DataRequestTypes.NoticeList, null, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsNoticeLoading));
        }

        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    _listPagingChangedCommand = new RelayCommand((param) => OnListPagingChanged(param));
                }

                return _listPagingChangedCommand;
            }
        }

        /// <summary>
        /// A null or non-string param keeps the current page, but the list is still requested
        /// again. For example, passing "3" sets the page to "3" and requests page 3.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            string pageNumber = param as string;
            if (pageNumber != null)
            {
                this.CurrentPageNumber = pageNumber;
            }

            // Unlike the constructor and RefreshView, this request passes no loading-flag property
            // name.
            this.RequestData(new DataRequestParam(DataRequestTypes.NoticeList, null, this.CurrentPageNumber));
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            // The base handler runs first, for both failed and successful loads.
            base.OnModelLoaded(args);
            // An Error result sets the failure flag and skips the switch, so the earlier
            // NoticeList and NoticeDetail stay as they were.
            if (args.Model is Error)
            {
                this.IsFailToLoadView = true;
                return;
            }
            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.NoticeList:
                    // The "as" cast gives null when the model is not a BbsList, which clears the
                    // bound list.
                    this.NoticeList = args.Model as BbsList;
                    break;
                case DataRequestTypes.NoticeDetail:
                    this.NoticeDetail = args.Model as Bbs;
                    break;
                default:
                    break;
            }
        }

        public override void RefreshView()
        {
            base.RefreshView();
            this.RequestData(new DataRequestParam(DataRequestTypes.NoticeList, null, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsNoticeLoading));
        }

        /// <summary>
        /// Only SelectionChangedEventArgs with at least one added item leads to a detail request. A
        /// pure deselection, with no added items, requests nothing. The first added item is cast to
        /// Bbs, so a non-Bbs item sends a request with a null model.
        /// </summary>
        public override void ItemSelectionChangedCommand_Execute(object sender)
        {
            if ((sender != null) && (sender is System.Windows.Controls.SelectionChangedEventArgs))
            {
                if ((sender as System.Windows.Controls.SelectionChangedEventArgs).AddedItems.Count > 0)
                {
                    this.RequestData(new DataRequestParam(DataRequestTypes.NoticeDetail, (sender as System.Windows.Controls.SelectionChangedEventArgs).AddedItems[0] as Bbs));
                }
            }
        }

        public string CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }
            set
            {
                _currentPageNumber = value;
                OnPropertyChanged("CurrentPageNumber");
            }
        }


        public override string ContentsType
        {
            get
            {
                return "private";
            }
        }

        /// <summary>
        /// Its property name is passed to RequestData by the constructor and RefreshView.
        /// </summary>
        public bool IsNoticeLoading
        {
            get
            {
                return this._isNoticeLoading;
            }
            set
            {
                this._isNoticeLoading = value;
                OnPropertyChanged("IsNoticeLoading");
            }
        }

        public BbsList NoticeList
        {
            get { return this._noticeList; }
            set
            {
                this._noticeList = value;
                OnPropertyChanged("NoticeList");
            }
        }

        public Bbs NoticeDetail
        {
            get
            {
                return this._noticeDetail;
            }
            set
            {
                this._noticeDetail = value;
                OnPropertyChanged("NoticeDetail");
            }
        }
    }
}
