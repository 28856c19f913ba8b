/*
 * Drives a paged, sortable list of music videos. The constructor sets page "1" and picks the first
 * configured sort option, then LoadData turns the navigation parameter into a data request.
 * OnModelLoaded receives the reply and either fills ThumbnailList and ListTotalCount or flags the
 * view as failed. Paging commands, sort changes and RefreshView all call LoadData again with the
 * stored NavigationParam, so every request reads the current page, sort choice and CurrentModel.
 * Custom navigation parameters take their own branch, which builds a CustomListDataRequestParam
 * instead of going through the per-type switch.
 */
using System.Windows.Input;

using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.MVVM;
using System;
using System.Linq;
using System.Windows;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class VideoThumbnailVM : MusicStorePlayVMBase, IListPagingVM, IListSortingVM
    {
        #region Properties
        private ICommand _listPagingChangedCommand;
        private string _currentPageNumber;
        private TailParam _selectedSortInfo;
        private bool _isVideoListLoading;
        private string _viewTitle;
        private MusicVideoList _thumbnailList;
        /// <summary>
        /// Starts at "0" so the bound count reads zero until the first MusicVideoList arrives.
        /// </summary>
        private string _listTotalCount = "0";

        /// <summary>
        /// Created on first read and then reused; each execution passes its command parameter to
        /// OnListPagingChanged.
        /// </summary>
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    _listPagingChangedCommand = new RelayCommand((param) =>
                    {
                        this.OnListPagingChanged(param);
                    });
                }
                return _listPagingChangedCommand;
            }
        }

        /// <summary>
        /// A string parameter becomes the new page number. Any other parameter, including null,
        /// keeps the current page. The list is requested again either way, with the stored
        /// navigation parameter and sort choice.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            if (param is string)
            {
                CurrentPageNumber = (string)param;
            }

            LoadData(NavigationParam, this.SelectedSortInfo);
        }

        public string CurrentPageNumber
        {
            get
            {
                return this._currentPageNumber;
            }

            set
            {
                this._currentPageNumber = value;
                this.OnPropertyChanged("CurrentPageNumber");
            }
        }

        /// <summary>
        /// Reloads only when the value changes and a previous value existed. The constructor's
        /// first assignment replaces null, so it sends no request, and the constructor's own
        /// LoadData is the only initial one. A sort change keeps the current page number and raises
        /// no property change.
        /// </summary>
        public TailParam SelectedSortInfo
        {
            get { return _selectedSortInfo; }
            set
            {
                var oldValue = _selectedSortInfo;
                _selectedSortInfo = value;

                if (oldValue != _selectedSortInfo && oldValue != null)
                    OnSortInfoSelected();
            }
        }

        public void OnSortInfoSelected()
        {
            LoadData(this.NavigationParam, this.SelectedSortInfo);
        }

        public TailParamList SortingList { get; set; }

        public override string ContentsType
        {
            get
            {
                return "video";
            }
        }

        private INavigationParam NavigationParam { get; set; }

        public bool IsVideoListLoading
        {
            get
            {
                return _isVideoListLoading;
            }
            set
            {
                _isVideoListLoading = value;
                this.OnPropertyChanged("IsVideoListLoading");
            }
        }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                this.OnPropertyChanged("ViewTitle");
            }
        }

        public MusicVideoList ThumbnailList
        {
            get { return _thumbnailList; }
            set
            {
                _thumbnailList = value;
                this.OnPropertyChanged("ThumbnailList");
            }
        }

        private IContentsStoreModel CurrentModel { get; set; }

        public string ListTotalCount
        {
            get { return _listTotalCount; }
            set
            {
                _listTotalCount = value;
                this.OnPropertyChanged("ListTotalCount");
            }
        }
        #endregion

        public VideoThumbnailVM(INavigationParam param)
            : base(param)
        {
            this.ViewName = CommonResource.StringResource.MS_RES0308;

            // Set before LoadData so the first request asks for page "1".
            this.CurrentPageNumber = "1";
            this.NavigationParam = param;

            this.SortingList = CommonResource.StoreSetting.VideoSortSetting;
            // With no configured sort options, SelectedSortInfo stays null and requests go out
            // with a null TailModel.
            if (this.SortingList.HasTailParam)
            {
                this.SelectedSortInfo = this.SortingList.TailParams.First();
            }

            LoadData(param, this.SelectedSortInfo);
        }

        private void LoadData(INavigationParam param, ITailModel tailModel)
        {
            // A missing parameter or request type is only logged; nothing is requested and the
            // view keeps what it shows.
            if (param == null || param.DataRequestType == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[LoadData] param is null");
                return;
            }

            // Custom navigation always returns from this branch, so the switch below never sees
            // it. A request is sent only when CustomSettingInfo is a CustomListInfo, and its Title
            // also becomes ViewName.
            if (param is CustomNavigationParam)
            {
                this.ViewTitle = param.Title;

                if (param.Model != null)
                {
                    CurrentModel = param.Model;
                }

                if ((((CustomNavigationParam)param).CustomSettingInfo is CustomListInfo))
                {
                    this.ViewName = (((CustomNavigationParam)param).CustomSettingInfo as CustomListInfo).Title;
                    RequestData(new CustomListDataRequestParam(param.DataRequestType, CurrentModel, CurrentPageNumber, (((CustomNavigationParam)param).CustomSettingInfo as CustomListInfo)) { TailModel = tailModel },
                        ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
                }
                return;
            }

            // A null Model keeps the model from the previous call, so a refresh or page change
            // still asks for the same item.
            if (param.Model != null)
            {
                CurrentModel = param.Model;
            }

            // Request types outside these three cases send nothing. Each request carries the sort
            // choice as TailModel and the page as CurrentPageNumber, and RequestData also gets the
            // IsVideoListLoading property through ReflectionUtility.GetPropertyName.
            var dataRequestType = (DataRequestTypes)param.DataRequestType;
            switch (dataRequestType)
            {
                case DataRequestTypes.VideoMainNewVideoList:
                    this.RequestData(new DataRequestParam(DataRequestTypes.VideoMainNewVideoList, CurrentModel, CurrentPageNumber) { TailModel = tailModel }, ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
                    this.ViewName = ViewTitle = CommonResource.StringResource.MS_RES0067;
                    break;
                case DataRequestTypes.VideoMainHotVideoList:
                // The light variant sends the same request as the full hot list.
                case DataRequestTypes.VideoMainHotVideoListLight:
                    this.RequestData(new DataRequestParam(DataRequestTypes.VideoMainHotVideoList, CurrentModel, CurrentPageNumber) { TailModel = tailModel }, ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
                    this.ViewName = ViewTitle = CommonResource.StringResource.MS_RES0069;
                    break;
                // CurrentModel must be an Album here, since its ArtistName fills both the
                // formatted title and ViewName.
                case DataRequestTypes.AlbumD_MusicVideoList:
                    this.RequestData(new DataRequestParam(DataRequestTypes.AlbumD_MusicVideoList, CurrentModel, CurrentPageNumber) { TailModel = tailModel }, ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
                    this.ViewTitle = String.Format(CommonResource.StringResource.MS_RES0302, (CurrentModel as Album).ArtistName);

                    this.ViewName = ((Models.Album)CurrentModel).ArtistName;

                    break;
            }
        }

        /// <summary>
        /// Runs the base refresh first, then requests again with the same navigation parameter,
        /// page and sort choice.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            LoadData(this.NavigationParam, this.SelectedSortInfo);
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            // Only Error and MusicVideoList results change state. An Error sets IsFailToLoadView
            // and leaves the previous list in place. Any other model type is ignored, and a null
            // args is only logged.
            if (args != null)
            {
                if (args.Model is Error)
                {
                    IsFailToLoadView = true;
                    return;
                }
                else if (args.Model is MusicVideoList)
                {
                    ThumbnailList = args.Model as MusicVideoList;
                    ListTotalCount = (args.Model as MusicVideoList).TotalCount;
                }
            }
            else
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] args is null");
        }
        /// <summary>
        /// Normal download is always allowed in this view, whatever the parameter.
        /// </summary>
        protected override bool NormalDownload_CanExecute(object param)
        {
            var canExecute = true;

            return canExecute;
        }
    }
}
