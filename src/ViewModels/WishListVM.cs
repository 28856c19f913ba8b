/*
 * Drives a paged wish-list page that shows either songs or music videos, along with a header
 * model, and lets the user buy, delete or play entries. The constructor reads a SingleStringModel
 * navigation parameter whose trimmed text must equal a WishListType name. It then issues the first
 * list request for page "1" and sets CurrWishListType, which also moves SelectedTabIndex. Each
 * request goes through RequestData, and its reply comes back to OnModelLoaded. That method routes
 * by request type into WishHeader, SongWishList, MusicVideoWishList, or, for deletions,
 * ResultWishList and a reload through OnResult. CurrWishListType decides which list Refresh,
 * RefreshView and OnResult ask for.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Input;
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

    /// <summary>
    /// WishListVM
    /// </summary>
    public class WishListVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region Field
        /// <summary>
        /// Commands are created on the first read of their properties and reused after that.
        /// </summary>
        private ICommand _selectTabCommand;
        private ICommand _purchaseAllMusic;
        private ICommand _purchaseAllMV;
        private ICommand _purchaseMVSelected;
        private ICommand _deleteMVSelected;
        private ICommand _purchaseMusicSelected;
        private ICommand _deleteMusicSelected;
        
        /// <summary>
        /// Bound for page changes, handled by OnListPagingChanged.
        /// </summary>
        private ICommand _listPagingChangedCommand;
               
        /// <summary>
        /// The page number is kept as text and sent with list requests from Initialize and Refresh.
        /// RefreshView and OnResult request lists without it.
        /// </summary>
        private string _currentPageNumber;

        /// <summary>
        /// Refresh and the delete handlers pass these flags' names to RequestData along with their
        /// requests.
        /// </summary>
        private bool _isSongListLoading;
        private bool _isVideoListLoading;
        
        private WishListType _wishListType;
        
        private WishHeader _wishHeader;
        private Models.SongList _songWishList;
        private Models.MusicVideoList _musicVideoWishList;
        private WishList _wishList;
        private int _selectedTabIndex;

        private Result _resultWishList;

        #endregion Field

        #region Constructor
        /// <summary>
        /// Create a new instance of WishListVM
        /// </summary>
        /// <param name="param"></param>
        public WishListVM(INavigationParam param)
            : base(param)
        {
            // Set before Initialize, which sends CurrentPageNumber with the first list request, so
            // the first page requested is "1".
            this.CurrentPageNumber = "1";

            this.Initialize(param);

            this.ViewName = Models.CommonResource.StringResource.MS_RES0037;
        }

        #endregion Constructor

        #region ICommand

        public ICommand SelectTabCommand 
        {
            get
            {
                _selectTabCommand = _selectTabCommand ?? new RelayCommand((param) => this.OnSelectTab(param));
                return _selectTabCommand;
            }
        }

        public ICommand PurchaseAllMusic
        {
            get
            {
                _purchaseAllMusic = _purchaseAllMusic ?? new RelayCommand((param) => this.OnPurchaseAllMusic(param));
                return _purchaseAllMusic;
            }
        }

        public ICommand PurchaseAllMV
        {
            get
            {
                _purchaseAllMV = _purchaseAllMV ?? new RelayCommand((param) => this.OnPurchaseAllMV(param));
                return _purchaseAllMV;
            }
        }

        public ICommand PurchaseMVSelected  
        {
            get
            {
                // Purchase and delete on the selection are enabled only while at least one item is
                // selected, through the CanExecute methods below.
                _purchaseMVSelected = _purchaseMVSelected ?? new RelayCommand((param) => this.OnPurchaseMVSelected(param), (param) => this.CanExecutePurchaseMVSelected(param));
                return _purchaseMVSelected;
            }
        }

        public ICommand DeleteMVSelected 
        {
            get
            {
                _deleteMVSelected = _deleteMVSelected ?? new RelayCommand((param) => this.OnDeleteMVSelected(param), (param) => this.CanExecuteDeleteMVSelected(param));
                return _deleteMVSelected;
            }
        }

        public ICommand PurchaseMusicSelected  
        {
            get
            {
                _purchaseMusicSelected = _purchaseMusicSelected ?? new RelayCommand((param) => this.OnPurchaseMusicSelected(param), (param) => this.CanExecutePurchaseMusicSelected(param));
                return _purchaseMusicSelected;
            }
        }

        public ICommand DeleteMusicSelected  
        {
            get
            {
                _deleteMusicSelected = _deleteMusicSelected ?? new RelayCommand((param) => this.OnDeleteMusicSelected(param), (param) => this.CanExecuteDeleteMusicSelected(param));
                return _deleteMusicSelected;
            }
        }

        /// <summary>
        /// List page number change event handler.
        /// </summary>
        public ICommand ListPagingChangedCommand
        {
            get
            {
                _listPagingChangedCommand = _listPagingChangedCommand ?? new RelayCommand((param) => this.OnListPagingChanged(param));
                return _listPagingChangedCommand;
            }
        }

        /// <summary>
        /// This public handler sits behind ListPagingChangedCommand and can also be called directly
        /// with a page number string such as "3".
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            // A non-string parameter keeps the current page, but the list is still reloaded.
            if (param is string)
            {
                this.CurrentPageNumber = (string)param;
            }

            // Refresh sends the page number with a request for the list of the current type.
            this.Refresh();
        }
        #endregion ICommand

        #region Properties        
        public string CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }

            set
            {
                _currentPageNumber = value;
                this.OnPropertyChanged("CurrentPageNumber");
            }
        }

        /// <summary>
        /// Private 여부
        /// </summary>
        public override bool IsPrivate
        {
            get 
            { 
                return true;
            }
        }

        /// <summary>
        /// Private 일 때의 ContentsType
        /// </summary>
        public override string ContentsType
        {
            get
            {
                return "private";
            }
        }

        public bool IsSongListLoading
        {
            get
            {
                return _isSongListLoading;
            }

            set
            {
                _isSongListLoading = value;
                this.OnPropertyChanged("IsSongListLoading");
            }
        }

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

        /// <summary>
        /// Selects which list the page shows and drives the request choice in Refresh, RefreshView
        /// and OnResult. Initialize sets it from the navigation parameter.
        /// </summary>
        public WishListType CurrWishListType
        {
            get
            {
                return _wishListType;
            }

            set
            {
                _wishListType = value;

                this.OnPropertyChanged("CurrWishListType");

                // The tab index is the enum's numeric value.
                this.SelectedTabIndex = (int)_wishListType;
            }
        }

        public WishHeader WishHeader
        {
            get
            {
                return _wishHeader;
            }

            set
            {
                _wishHeader = value;
                OnPropertyChanged("WishHeader");
            }
        }

        public Models.SongList SongWishList
        {
            get
            {
                return _songWishList;
            }

            set
            {
                _songWishList = value;
                OnPropertyChanged("SongWishList");
            }
        }

        public MusicVideoList MusicVideoWishList
        {
            get
            {
                return _musicVideoWishList;
            }

            set
            {
                _musicVideoWishList = value;
                OnPropertyChanged("MusicVideoWishList");
            }
        }

        public Models.WishList WishList
        {
            get
            {
                return _wishList;
            }

            set
            {
                _wishList = value;
                OnPropertyChanged("WishList");
            }
        }

        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }

            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        /// <summary>
        /// Holds the reply of the last delete request, which OnResult reads.
        /// </summary>
        public Result ResultWishList
        {
            get
            {
                return _resultWishList;
            }

            set
            {
                _resultWishList = value;
                OnPropertyChanged("ResultWishList");
            }
        }
        #endregion Properties

        /// <summary>
        /// 초기화 Data 요청.
        /// </summary>
        protected override void RequestInitializingData()
        {
            // Adds a header request to the base start-up data. The list request comes from
            // Initialize instead.
            base.RequestInitializingData();
          
            this.RequestData(new DataRequestParam(DataRequestTypes.WishHeader));
        }

        /// <summary>
        /// Request간 ViewModel에서 Handle한 ModelLoadedEventHandler.
        /// ViewModel별로 Override해서 추가적인 처리를 한다.
        /// </summary>
        /// <param name="args"></param>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // A null model is only logged, and nothing else changes, including IsWishLoading.
            if (args.Model == null)
            {
                EvvinorLogger.Log("[MS][WishListVM][OnModelLoaded] args.Model is null.");
                return;
            }

            // An Error reply of any request type marks the view as failed and skips the switch, so
            // IsWishLoading is not cleared on this path.
            if (args.Model is Error)
            {
                this.IsFailToLoadView = true;
                return;
            }

            // The request type of the reply selects the case, not the model type. Each case still
            // checks the model type before storing it.
            DataRequestTypes reqType = (DataRequestTypes)args.DataRequestParam.DataRequestType;

            switch (reqType)
            {
                // The else branch also runs for a non-null model of another type.
                case DataRequestTypes.WishHeader:
                    if (args.Model is WishHeader)
                    {
                        this.WishHeader = args.Model as Models.WishHeader;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][WishListVM][OnModelLoaded] args.Model is null.");
                    }

                    break;

                // Song and video replies follow the same pattern: store the model when the cast
                // succeeds, otherwise log, then end the loading state.
                case DataRequestTypes.WishList_SongList:                    
                    Models.SongList songList = args.Model as Models.SongList;

                    if (songList != null)
                    {
                        this.SongWishList = songList;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][WishListVM][OnModelLoaded] args.Model is null.");
                    }

                    // Cleared whether or not a song list arrived, ending the loading state set by
                    // Initialize, RefreshView or a delete.
                    this.IsWishLoading = false;

                    break;

                case DataRequestTypes.WishList_MusicVideoList:
                    Models.MusicVideoList mvList = args.Model as Models.MusicVideoList;

                    if (mvList != null)
                    {
                        this.MusicVideoWishList = mvList;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][WishListVM][OnModelLoaded] args.Model is null.");
                    }

                    this.IsWishLoading = false;

                    break;

                case DataRequestTypes.WishList_DeleteContents:
                    if (args.Model is Result)
                    {
                        // A delete reply is stored, then OnResult reloads on success. Select-all
                        // is cleared once any Result has arrived, whatever its code.
                        this.ResultWishList = args.Model as Result;

                        this.OnResult();

                        this.IsAllSelected = false;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][WishListVM][OnModelLoaded] args.Model is null.");
                    }

                    break;

                default:
                    // Replies of unhandled types are logged by type name only.
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Not Implemented: " + args.DataRequestParam.DataRequestType.ToString());
                    break;
            }
        }

        /// <summary>
        /// Reloads the header and the current list. The purchase-all handlers call this on the
        /// displayed view model.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            // Set before the requests, and only the list replies clear it in OnModelLoaded.
            IsWishLoading = true;

            // Only the list of the current type is requested, with no page number. The header is
            // requested in every case, so a type that is neither song nor video gets only the
            // header.
            if (CurrWishListType == WishListType.SongType)
            {
                RequestData(new DataRequestParam(DataRequestTypes.WishList_SongList));
            }
            else if (CurrWishListType == WishListType.MusicVideoType)
            {
                RequestData(new DataRequestParam(DataRequestTypes.WishList_MusicVideoList));
            }

            RequestData(new DataRequestParam(DataRequestTypes.WishHeader));
        }

        public override void Refresh()
        {
            base.Refresh();

            // Unlike RefreshView, this passes CurrentPageNumber and a loading-flag name, and
            // requests no header.
            if (CurrWishListType == WishListType.SongType)
            {
                this.RequestData(new DataRequestParam(DataRequestTypes.WishList_SongList, null, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsSongListLoading));
            }
            else if (CurrWishListType == WishListType.MusicVideoType)
            {
                this.RequestData(new DataRequestParam(DataRequestTypes.WishList_MusicVideoList, null, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsVideoListLoading));
            }
        }

        /// <summary>
        /// Plays back the wish list songs.
        /// </summary>
        /// <param name="param"></param>
        public override void PlayBackCommand_Execute(object param)
        {
            // A Song parameter plays SongWishList.Songs starting from that song. With no
            // parameter, playback starts from the first selected item. Anything else does nothing.
            // SongWishList must be loaded before either branch runs.
            if (param is Song)
            {
                PlaylistManager.PlaybackItems(null, this.SongWishList.Songs, param as Song);
            }
            else if (param == null && this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, this.SongWishList.Songs, this.SelectedItems[0] as Song);
            }
        }

        /// <summary>
        /// Reads the navigation parameter to pick the wish-list type and issue the first list
        /// request.
        /// </summary>
        private void Initialize(INavigationParam param)
        {
            // Without a parameter, nothing is requested and CurrWishListType keeps its default
            // value.
            if (param == null)
            {
                EvvinorLogger.Log("[MS][WishListVM]Initialize, param is null.");
                return;
            }

            // Set before any request so the page shows loading until a list reply arrives.
            IsWishLoading = true;

            if (param.Model != null)
            {
                // Only a SingleStringModel is accepted, and any other model type is logged as a
                // wrong parameter.
                if (param.Model is SingleStringModel)
                {
                    SingleStringModel model = param.Model as SingleStringModel;
                    if (model != null)
                    {
                        if (model.Content != null)
                        {
                            // Matching is case-sensitive after trimming: " SongType " selects
                            // songs, while "songtype" is only logged.
                            if (model.Content.Trim() == WishListType.SongType.ToString())
                            {
                                // The request goes out before CurrWishListType is set. Setting the
                                // type afterwards also moves SelectedTabIndex.
                                RequestData(new DataRequestParam(DataRequestTypes.WishList_SongList, null, CurrentPageNumber));
                                CurrWishListType = WishListType.SongType;
                            }
                            else if (model.Content.Trim() == WishListType.MusicVideoType.ToString())
                            {
                                RequestData(new DataRequestParam(DataRequestTypes.WishList_MusicVideoList, null, CurrentPageNumber));
                                CurrWishListType = WishListType.MusicVideoType;
                            }
                            else
                            {
                                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[Initialize] WishList Param is wrong!");
                            }
                        }
                        else
                        {
                            EvvinorLogger.Log("[MS][WishListVM]single string model is empty");
                        }
                    }
                }
                else
                {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[Initialize] WishList Param is wrong!");
                }
            }
        }

        private void OnPurchaseAllMusic(object param)
        {
            // A null DownloadList with the "NoDirectDrag" marker goes to the download popup
            // together with the list type, SongType here.
            DownloadGoods goods = new DownloadGoods();
            goods.DownloadList = null;
            goods.MyComputerDirectDragDownload = "NoDirectDrag";

            MusicStoreManager.Instance.Popup(new Evvinor.Plugin.StoreLib.Popup.PopupParam(MusicStorePopupTypes.Download, goods, WishListType.SongType));

            // After Popup returns, the displayed page is refreshed and the wish-list subject
            // updated, but only when the displayed view model's text contains "WishListVM".
            if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
            {
                MusicStoreManager.Instance.DisplayingVM.RefreshView();
                MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
            }
        }

        private void OnPurchaseAllMV(object param)
        {
            DownloadGoods goods = new DownloadGoods();
            goods.DownloadList = null;
            goods.MyComputerDirectDragDownload = "NoDirectDrag";

            // Same flow as OnPurchaseAllMusic, except the popup gets MusicVideoType.
            MusicStoreManager.Instance.Popup(new Evvinor.Plugin.StoreLib.Popup.PopupParam(MusicStorePopupTypes.Download, goods, WishListType.MusicVideoType));

            if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
            {
                MusicStoreManager.Instance.DisplayingVM.RefreshView();
                MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
            }
        }

        /// <summary>
        /// Same rule as the other CanExecute methods: false for a null or empty selection.
        /// </summary>
        private bool CanExecutePurchaseMVSelected(object param)
        {
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void OnPurchaseMVSelected(object param)
        {
            if (SelectedItems != null)
            {
                // Purchasing the selection hands off to NormalDownloadCommand with a null
                // parameter. The selection itself is not passed here.
                this.NormalDownloadCommand.Execute(null);
            }
        }

        private bool CanExecuteDeleteMVSelected(object param)
        {
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does nothing without a selection. Otherwise it packs the selected videos into a
        /// MusicVideoList for the delete request.
        /// </summary>
        private void OnDeleteMVSelected(object param)
        {
            if (this.SelectedItems == null)
            {
                return;
            }

            MusicVideoList list = new MusicVideoList();
            List<MusicVideo> items = new List<MusicVideo>();

            // Every selected item is cast to MusicVideo, so a selection holding anything else
            // throws InvalidCastException.
            foreach (MusicVideo video in SelectedItems)
            {
                items.Add(video);
            }

            list.MusicVideos = items;

            // The deletion reply is handled in the WishList_DeleteContents case of OnModelLoaded,
            // which then reloads through OnResult.
            IsWishLoading = true;    
            RequestData(new DataRequestParam(DataRequestTypes.WishList_DeleteContents, list), ReflectionUtility.GetPropertyName(() => this.IsVideoListLoading));
        }

        private bool CanExecutePurchaseMusicSelected(object param)
        {
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void OnPurchaseMusicSelected(object param)
        {
            if (SelectedItems != null)
            {
                 // Same hand-off as OnPurchaseMVSelected.
                 this.NormalDownloadCommand.Execute(null);
            }
        }

        private bool CanExecuteDeleteMusicSelected(object param)
        {
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                return true;
            }

            return false;
        }

        private void OnDeleteMusicSelected(object param)
        {
            if (this.SelectedItems == null)
            {
                return;
            }

            // Packs the selected songs into a SongList for the delete request.
            Models.SongList songs = new Models.SongList();
            List<Song> items = new List<Song>();

            // Every selected item must be a Song for this cast to succeed.
            foreach (Song song in SelectedItems)
            {
                items.Add(song);
            }

            songs.Songs = items;

            IsWishLoading = true;            

            // Uses the same delete request type as videos, with the contents sent as a SongList
            // model.
            RequestData(new DataRequestParam(DataRequestTypes.WishList_DeleteContents, songs), ReflectionUtility.GetPropertyName(() => IsSongListLoading));
        }

        private void OnSelectTab(object param)
        {
            // Compares the enum name with the parameter text. A different tab navigates to the
            // wish-list view with that text as a SingleStringModel, the parameter form that
            // Initialize reads. The same tab does nothing.
            if (!CurrWishListType.ToString().Equals(param.ToString()))
            {
                NavigateView(MusicStoreViewTypes.WishListView, new SingleStringModel(param.ToString()));
            }
        }

        /// <summary>
        /// Runs after a delete reply is stored in ResultWishList, and a null result does nothing.
        /// </summary>
        private void OnResult()
        {
            if (this.ResultWishList != null)
            {
                // Any ResultCode other than "1" is logged with the result message, and nothing is
                // reloaded.
                if (!this.ResultWishList.ResultCode.Equals("1"))
                {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnResult] " + this.ResultWishList.Message);
                }
                else
                {
                    // On "1", the current list is reloaded without a page number, followed by the
                    // header.
                    if (CurrWishListType == WishListType.SongType)
                    {
                        RequestData(new DataRequestParam(DataRequestTypes.WishList_SongList));
                    }
                    else if (CurrWishListType == WishListType.MusicVideoType)
                    {
                        RequestData(new DataRequestParam(DataRequestTypes.WishList_MusicVideoList));
                    }

                    RequestData(new DataRequestParam(DataRequestTypes.WishHeader));
                }
            }
        }
    }
}
