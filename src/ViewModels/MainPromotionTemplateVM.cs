/*
 * Drives the store's main promotion page. An abstract base runs two setup hooks from its
 * constructor and offers a failure event, and the concrete view model uses those hooks to build
 * coverflow, new-album and hot-album sub view models and to request the promotion album list. When
 * that list arrives in OnModelLoaded, each album starts two asynchronous WebClient downloads, one
 * for its thumbnail and one for its promotion background. A dictionary from client to album tracks
 * these downloads, so each completion handler stores its bytes on the right album and clears the
 * loading flag once no downloads remain. Failures of the request or of either thumbnail list are
 * raised as FailToLoadModel, and Close detaches the handlers that setup attached.
 */
using System;
using System.Collections.Generic;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.MusicStore.Core;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.StoreLib.Navigation;
using System.Net;
using Evvinor.Interface.Util;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Base for promotion page view models. Its constructor calls InitializeSubVM and then
    /// InitializeDataRequest. Both are virtual calls made before any derived constructor body runs,
    /// so overrides see only field initializers and none of the values a derived constructor
    /// assigns. Sub view models are therefore built before the first request goes out.
    /// </summary>
    public abstract class PromotionTemplateVMBase:MusicStorePlayVMBase
    {        
        public PromotionTemplateVMBase()
        {
            InitializeSubVM();
            InitializeDataRequest();
        }

        protected abstract void InitializeDataRequest();
        protected abstract void InitializeSubVM();

        /// <summary>
        /// Raised with empty EventArgs when a loaded model is an Error, or when a child list
        /// reports its own failure. Derived classes raise it through OnFailToLoadModel, which does
        /// nothing if no handler is attached.
        /// </summary>
        public event EventHandler FailToLoadModel;
        protected virtual void OnFailToLoadModel()
        {
            if (FailToLoadModel != null)
                FailToLoadModel(this, new EventArgs());
        }

        private string _templateType;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public string TemplateType
        {
            get { return _templateType; }
            set 
            {
                _templateType = value;
                OnPropertyChanged("TemplateType");
            }
        }
    }

    /// <summary>
    /// Promotion page for the store's main screen. Its promotion request and its thumbnail lists
    /// are created without a category model and use the Main* request types. It also owns a top
    /// chart and a coverflow, which the genre variant lacks.
    /// </summary>
    public class MainPromotionTemplateVM : PromotionTemplateVMBase
    {
        private ICommand navigatePromotionCommand;
        public ICommand NavigatePromotionCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                if (navigatePromotionCommand == null)
                {
                    navigatePromotionCommand = new RelayCommand(param => OnNavigatePromotion(param));
                }
                return navigatePromotionCommand;
            }
        }

        private ICommand _viewModeChangeCommand;
        public ICommand ViewModeChangeCommand
        {
            get
            {
                if (_viewModeChangeCommand == null)
                {
                    // The command ignores its parameter and only flips IsCoverflowMode.
                    _viewModeChangeCommand = new RelayCommand(param => OnViewModeChangeCommand(param));
                }
                return _viewModeChangeCommand;
            }
        }

        /// <summary>
        /// Runs after the base constructor, so TopChartControlVM is assigned only after
        /// InitializeSubVM and the first promotion request have already happened.
        /// </summary>
        public MainPromotionTemplateVM()
        {
            TopChartControlVM = new TopChartControlVM();
        }

        /// <summary>
        /// Base handling runs first. An Error model then raises FailToLoadModel and stops.
        /// Otherwise the request type stored on the request parameter is cast back to
        /// DataRequestTypes, and only MainPromotionAlbumList is acted on; any other type falls
        /// through without effect.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args.Model is StoreLib.Models.Error)
            {
                OnFailToLoadModel();
                return;
            }

            DataRequestTypes reqType = (DataRequestTypes)args.DataRequestParam.DataRequestType;

            switch (reqType)
            {
                case DataRequestTypes.MainPromotionAlbumList:
                    // A model that is not an AlbumList becomes null here, and
                    // LoadPromotionAlbumImage then only clears its tracking dictionary.
                    PromotionAlbumList = args.Model as AlbumList;
                    LoadPromotionAlbumImage();
                    break;
            }
        }
        protected override void InitializeDataRequest()
        {
            // The request carries no model, unlike the genre variant, which sends its current
            // category snapshot.
            RequestData(new DataRequestParam(DataRequestTypes.MainPromotionAlbumList, null));
        }

        protected override void InitializeSubVM()
        {
            // Items are handed to CoverflowControlVM in this order: the hot-album entry first,
            // then the new-album entry. Each entry pairs a resource title with the request type
            // its content loads with.
            List<CoverflowModeItem> coverflowDataList = new List<CoverflowModeItem>();

            coverflowDataList.Add
                (new CoverflowModeItem(CommonResource.StringResource.MS_RES0060, DataRequestTypes.MainHotAlbumListLight));
            coverflowDataList.Add
                (new CoverflowModeItem(CommonResource.StringResource.MS_RES0059, DataRequestTypes.MainNewAlbumListLight));
            this.CoverflowListControlVM = new CoverflowControlVM(coverflowDataList);

            // The new-album list loads with MainNewAlbumListLight, and its command leads to
            // OnNavigateNewAlbumList.
            NewThumbnailListControlVM = new AlbumThumbnailListControlVM
                    (CommonResource.StringResource.MS_RES0059
                    , DataRequestTypes.MainNewAlbumListLight
                    , new RelayCommand(param => OnNavigateNewAlbumList(param)));
            // A failure in either child list is re-raised as this page's failure. Both
            // subscriptions are removed again in Close.
            this.NewThumbnailListControlVM.FailToLoadModel += new EventHandler(NewThumbnailListControlVM_FailToLoadModel);
            HotThumbnailListControlVM = new AlbumThumbnailListControlVM
                (CommonResource.StringResource.MS_RES0060
                , DataRequestTypes.MainHotAlbumListLight
                , new RelayCommand(param => OnNavigateHotAlbumList(param)));

            this.HotThumbnailListControlVM.FailToLoadModel += new EventHandler(HotThumbnailListControlVM_FailToLoadModel);
        }

        public override void Close()
        {
            base.Close();
            // A freshly built delegate removes the earlier one because delegate equality compares
            // target and method.
            this.NewThumbnailListControlVM.FailToLoadModel -= new EventHandler(NewThumbnailListControlVM_FailToLoadModel);
            this.HotThumbnailListControlVM.FailToLoadModel -= new EventHandler(HotThumbnailListControlVM_FailToLoadModel);
        }

        /// <summary>
        /// Re-requesting the promotion list also restarts the image downloads, via OnModelLoaded.
        /// After that, all four child view models are refreshed.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            RequestData(new DataRequestParam(DataRequestTypes.MainPromotionAlbumList, null));
            this.NewThumbnailListControlVM.Refresh();
            this.HotThumbnailListControlVM.Refresh();
            this.TopChartControlVM.Refresh();
            this.CoverflowListControlVM.Refresh();
        }

        private void OnNavigateNewAlbumList(object param)
        {
            #region [ Navigation ]

            // The navigation parameter is ignored. A fixed subcategory (main ID "kpop", sub ID
            // "all") is built each time, with a fixed image path and a resource string as its
            // name.
            SubCategory subCategory = new SubCategory();
            subCategory.MainCategoryID = "kpop";
            subCategory.MainCategoryImage = "";
            subCategory.MainCategoryName = "한국가요";

            subCategory.SubCategoryID = "all";
            subCategory.SubCategoryImage = @"http://images.musicstore.example/default/submain_02_music_DefaultImage02_korea.png";
            subCategory.SubCategoryName = CommonResource.StringResource.MS_RES0174;

            IContentsStoreModel model = subCategory;
            // Overwrites the shared CommonResource.CurrentCategory before Navigate is called.
            // MusicMainPromotionTemplateVM's constructor copies these fields, so a view built
            // after this call sees the fixed category. IsMainCategory is set to false.
            CommonResource.CurrentCategory.CategoryID = subCategory.MainCategoryID;
            CommonResource.CurrentCategory.CategoryName = subCategory.MainCategoryName;
            CommonResource.CurrentCategory.SubCategoryID = subCategory.SubCategoryID;
            CommonResource.CurrentCategory.SubCategoryName = subCategory.SubCategoryName;
            CommonResource.CurrentCategory.SubCategoryImage = subCategory.SubCategoryImage;
            CommonResource.CurrentCategory.IsMainCategory = false;
            // Opens the album thumbnail view with GenreNewAlbumList, not a Main* type, and passes
            // the fixed subcategory as the model.
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView, DataRequestTypes.GenreNewAlbumList, model));
            #endregion
        }

        private void OnNavigateHotAlbumList(object param)
        {
            // The parameter is passed through as the model; anything that is not an
            // IContentsStoreModel becomes null.
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView
            , DataRequestTypes.MainHotAlbumList, param as IContentsStoreModel));
        }

        private void OnNavigatePromotion(object param)
        {
            // An Album opens its detail view through the base NavigateView. Any other parameter is
            // only logged.
            if (param is Album)
            {
                NavigateView(MusicStoreViewTypes.AlbumDetailView, param as Album);
                return;
            }
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigatePromotion] param is not Album Type");           
        }

        private void OnViewModeChangeCommand(object param)
        {
            IsCoverflowMode = !IsCoverflowMode;
        }

        private void HotThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            OnFailToLoadModel();
        }

        private void NewThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            OnFailToLoadModel();
        }

        /// <summary>
        /// Maps each in-flight WebClient to the album it downloads for. An album whose two URLs are
        /// both valid appears under two keys, one per client.
        /// </summary>
        private Dictionary<WebClient, Album> _dicThumbnailPromotion;
        public Dictionary<WebClient, Album> DicPromotionInfo
        {
            get
            {
                if (_dicThumbnailPromotion == null)
                {
                    _dicThumbnailPromotion = new Dictionary<WebClient, Album>();
                }
                return _dicThumbnailPromotion;
            }
        }

        /// <summary>
        /// A client is added only once. The flag is then recomputed from the count, which is at
        /// least one after an add, so it becomes true.
        /// </summary>
        private void RegisterPromotionLoadingInfo(WebClient client, Album album)
        {
            if (!DicPromotionInfo.ContainsKey(client))
            {
                DicPromotionInfo.Add(client, album);
            }
            IsPromotionDataLoading = DicPromotionInfo.Count > 0 ? true : false;


        }
        /// <summary>
        /// Removing an unknown client changes nothing, the flag included. Example: an album with
        /// both downloads registered gives a count of 2; the first completion leaves 1 with the
        /// flag still true, and the second leaves 0 and sets the flag to false.
        /// </summary>
        private void UnregisterPromotionLoadingInfo(WebClient client)
        {
            if (DicPromotionInfo.ContainsKey(client))
            {
                DicPromotionInfo.Remove(client);
                IsPromotionDataLoading = DicPromotionInfo.Count == 0 ? false : true;
            }
        }

        /// <summary>
        /// Clearing first means completions from an earlier load no longer find their client, so
        /// they neither store bytes nor change the flag. Null albums are skipped.
        /// </summary>
        private void LoadPromotionAlbumImage()
        {
            DicPromotionInfo.Clear();
            if (PromotionAlbumList != null)
            {
                foreach (Album album in PromotionAlbumList.Albums)
                {
                    if (album != null)
                    {
                        // new Uri throws for a null or malformed AlbumImageUrl before the client
                        // is registered. A bad URL therefore leaves no entry and is only logged,
                        // and the background download below is still attempted.
                        try
                        {
                            //Thumbnail
                            WebClient wcAlbumThumbnail = new WebClient();
                            wcAlbumThumbnail.Headers.Add("user-agent", "QUAVILOR_EVVINOR");
                            // Revalidate reuses a cached image only after the server confirms it
                            // is still current.
                            wcAlbumThumbnail.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Revalidate);
                            wcAlbumThumbnail.DownloadDataAsync(new Uri(album.AlbumImageUrl));
                            RegisterPromotionLoadingInfo(wcAlbumThumbnail, album);
                            wcAlbumThumbnail.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wcAlbumThumbnail_DownloadDataCompleted);
                        }
                        catch (Exception e)
                        {
                            EvvinorLogger.Log("[MusicStore] uri is the wrong value. :" + e.Message);
                        }
                        try
                        {
                            //Back Img
                            WebClient wcAlbumBackImg = new WebClient();
                            wcAlbumBackImg.Headers.Add("user-agent", "QUAVILOR_EVVINOR");
                            wcAlbumBackImg.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Revalidate);
                            wcAlbumBackImg.DownloadDataAsync(new Uri(album.PromotionBackgroundUrl));
                            RegisterPromotionLoadingInfo(wcAlbumBackImg, album);
                            wcAlbumBackImg.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wcAlbumBackImg_DownloadDataCompleted);
                        }
                        catch (Exception e)
                        {
                            EvvinorLogger.Log("[MusicStore] uri is the wrong value. :" + e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the sender among the registered clients, unregisters it, then stores the bytes on
        /// its album. The break leaves the loop right after the dictionary changes, so enumeration
        /// does not go on over the modified collection. If the download failed or was cancelled,
        /// reading e.Result throws and the empty catch drops it; the client is then unregistered,
        /// but the album keeps its previous image data.
        /// </summary>
        private void wcAlbumThumbnail_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                foreach (KeyValuePair<WebClient, Album> info in DicPromotionInfo)
                {
                    if (info.Key == sender as WebClient)
                    {
                        UnregisterPromotionLoadingInfo(info.Key);
                        info.Value.AlbumImageRawData = e.Result;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same lookup, unregister and break pattern as the thumbnail handler, but the bytes go to
        /// PromotionBackgroundRawData.
        /// </summary>
        private void wcAlbumBackImg_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                foreach (KeyValuePair<WebClient, Album> info in DicPromotionInfo)
                {
                    if (info.Key == sender as WebClient)
                    {
                        UnregisterPromotionLoadingInfo(info.Key);
                        info.Value.PromotionBackgroundRawData = e.Result;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True while any promotion image download is registered; it is recomputed by the register
        /// and unregister helpers.
        /// </summary>
        private bool _isPromotionDataLoading;
        public bool IsPromotionDataLoading
        {
            get { return _isPromotionDataLoading; }
            set
            {
                _isPromotionDataLoading = value;
                OnPropertyChanged("IsPromotionDataLoading");
            }
        }

        private TopChartControlVM _topChartControlVM;
        public TopChartControlVM TopChartControlVM
        {
            get { return _topChartControlVM; }
            set
            {
                // Only this property skips the notification when the same instance is assigned
                // again.
                if (_topChartControlVM == value)
                    return;

                _topChartControlVM = value;
                OnPropertyChanged("TopChartControlVM");
            }
        }

        private AlbumList _promotionAlbumList;
        public AlbumList PromotionAlbumList
        {
            get { return _promotionAlbumList; }
            set
            {
                _promotionAlbumList = value;
                OnPropertyChanged("PromotionAlbumList");
            }
        }

        private AlbumThumbnailListControlVM _hotThumbnailListControlVM;
        public AlbumThumbnailListControlVM HotThumbnailListControlVM
        {
            get { return _hotThumbnailListControlVM; }
            set
            {
                _hotThumbnailListControlVM = value;
                OnPropertyChanged("HotThumbnailListControlVM");
            }
        }

        private AlbumThumbnailListControlVM _newThumbnailListControlVM;
        public AlbumThumbnailListControlVM NewThumbnailListControlVM
        {
            get { return _newThumbnailListControlVM; }
            set
            {
                _newThumbnailListControlVM = value;
                OnPropertyChanged("NewThumbnailListControlVM");
            }
        }

        private CoverflowControlVM _coverflowControlVM;
        public CoverflowControlVM CoverflowListControlVM
        {
            get { return _coverflowControlVM; }
            set
            {
                _coverflowControlVM = value;
                OnPropertyChanged("CoverflowListControlVM");
            }
        }

        /// <summary>
        /// Starts false and is flipped by ViewModeChangeCommand.
        /// </summary>
        private bool _isCoverflowMode;
        public bool IsCoverflowMode
        {
            get { return _isCoverflowMode; }
            set
            {
                _isCoverflowMode = value;
                OnPropertyChanged("IsCoverflowMode");
            }
        }

    }
}
