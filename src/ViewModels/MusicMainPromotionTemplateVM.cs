/*
 * Serves a category promotion page in one of two forms, chosen by the navigation parameter: the
 * music main view or a genre main view. The constructor snapshots the shared
 * CommonResource.CurrentCategory into CurrentModel. For the chosen form, it then sets the default
 * image, requests the promotion album list and builds new and hot thumbnail lists, each of which
 * sends that snapshot with its requests. The base constructor runs both setup hooks before this
 * constructor reads naviParam, so they are left empty and the setup happens here. Refresh and
 * navigation branch on the stored view type to choose GenreMain* or Genre* request types, and
 * failures from the request or from either list are raised as FailToLoadModel.
 */
using System;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Core;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class MusicMainPromotionTemplateVM : PromotionTemplateVMBase
    {
        public MusicMainPromotionTemplateVM(INavigationParam naviParam)
            : base()
        {
            // Copies the four ID and name fields into a new object, so later writes to the shared
            // CurrentCategory, such as MainPromotionTemplateVM's new-album navigation, do not
            // change what this view requests. The category image is not copied.
            CurrentModel = new CurrentCategory
            {
                CategoryID = CommonResource.CurrentCategory.CategoryID,
                CategoryName = CommonResource.CurrentCategory.CategoryName,
                SubCategoryID = CommonResource.CurrentCategory.SubCategoryID,
                SubCategoryName = CommonResource.CurrentCategory.SubCategoryName,
            };

            // Stored so that Refresh and the navigation handlers can choose request types later.
            CurrentViewType = (MusicStoreViewTypes)naviParam.StoreViewType;

            // Genre view: the image comes from the current category, and all three requests use
            // the Genre* request types.
            if ((MusicStoreViewTypes)naviParam.StoreViewType == MusicStoreViewTypes.GenreMainView)
            {
                DefaultCategoryImage = CommonResource.CurrentCategory.CurrentCategoryImage;
                RequestData(new DataRequestParam(
                    DataRequestTypes.GenrePromotionAlbumList, CurrentModel));

                NewThumbnailListControlVM = new AlbumThumbnailListControlVM(
                    CommonResource.StringResource.MS_RES0059, DataRequestTypes.GenreNewAlbumList
                    , new RelayCommand(param => OnNavigateNewAlbumList(param)), CurrentModel);
                NewThumbnailListControlVM.FailToLoadModel += new EventHandler(NewThumbnailListControlVM_FailToLoadModel);
                HotThumbnailListControlVM = new AlbumThumbnailListControlVM(
                    CommonResource.StringResource.MS_RES0060, DataRequestTypes.GenreHotAlbumList
                    , new RelayCommand(param => OnNavigateHotAlbumList(param)), CurrentModel);
                HotThumbnailListControlVM.FailToLoadModel += new EventHandler(HotThumbnailListControlVM_FailToLoadModel);
            }
            else if ((MusicStoreViewTypes)naviParam.StoreViewType == MusicStoreViewTypes.MusicMainView)
            {
                // Music main view: uses CommonResource.MusicMainCategoryImage and the GenreMain*
                // request types.
                DefaultCategoryImage = CommonResource.MusicMainCategoryImage;
                RequestData(new DataRequestParam(
                    DataRequestTypes.GenreMainPromotionAlbumList, CurrentModel));

                NewThumbnailListControlVM = new AlbumThumbnailListControlVM(
                    CommonResource.StringResource.MS_RES0059, DataRequestTypes.GenreMainNewAlbumList
                    , new RelayCommand(param => OnNavigateNewAlbumList(param)), CurrentModel);
                NewThumbnailListControlVM.FailToLoadModel += new EventHandler(NewThumbnailListControlVM_FailToLoadModel);
                HotThumbnailListControlVM = new AlbumThumbnailListControlVM(
                    CommonResource.StringResource.MS_RES0060, DataRequestTypes.GenreMainHotAlbumList
                    , new RelayCommand(param => OnNavigateHotAlbumList(param)), CurrentModel);
                HotThumbnailListControlVM.FailToLoadModel += new EventHandler(HotThumbnailListControlVM_FailToLoadModel);
            }
            else
            {
                // For any other view type, this branch only logs: no request is sent and neither
                // thumbnail list is created.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[MusicMainPromotionTemplateVM] Parameter Error");
            }

        }

        /// <summary>
        /// The category snapshot sent with every request and navigation from this view.
        /// </summary>
        private IContentsStoreModel CurrentModel { get; set; }

        private ICommand _navigatePromotionCommand;
        public ICommand NavigatePromotionCommand
        {
            get
            {
                if (_navigatePromotionCommand == null)
                {
                    // Created on first access and cached, so bindings share one instance.
                    _navigatePromotionCommand = new RelayCommand(param => OnNavigatePromotion(param));
                }
                return _navigatePromotionCommand;
            }
        }
        /// <summary>
        /// Set only by OnModelLoaded. Unlike the main page, no image downloads are started for
        /// these albums.
        /// </summary>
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

        /// <summary>
        /// Re-requests the promotion list for the stored view type, then refreshes both thumbnail
        /// lists.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            if (CurrentViewType == MusicStoreViewTypes.MusicMainView)
            {
                RequestData(new DataRequestParam(DataRequestTypes.GenreMainPromotionAlbumList, CurrentModel));
            }
            else if (CurrentViewType == MusicStoreViewTypes.GenreMainView)
            {
                RequestData(new DataRequestParam(DataRequestTypes.GenrePromotionAlbumList, CurrentModel));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[Refresh] Request Parameter Error.");
            }

            NewThumbnailListControlVM.Refresh();
            HotThumbnailListControlVM.Refresh();
        }
        public override void Close()
        {
            base.Close();
            // A fresh delegate removes the handler added in the constructor, because delegate
            // equality compares target and method.
            this.NewThumbnailListControlVM.FailToLoadModel -= new EventHandler(NewThumbnailListControlVM_FailToLoadModel);
            this.HotThumbnailListControlVM.FailToLoadModel -= new EventHandler(HotThumbnailListControlVM_FailToLoadModel);
        }
        /// <summary>
        /// Empty because the promotion request depends on naviParam and is sent from the
        /// constructor.
        /// </summary>
        protected override void InitializeDataRequest()
        {
        }

        /// <summary>
        /// An Error model raises FailToLoadModel and stops. Either promotion request type is
        /// accepted whatever CurrentViewType is; any other type is only logged.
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

            if (reqType == DataRequestTypes.GenreMainPromotionAlbumList ||
                reqType == DataRequestTypes.GenrePromotionAlbumList)
            {
                PromotionAlbumList = args.Model as AlbumList;
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Fail_Model Loaded.");
            }
        }

        /// <summary>
        /// Empty because the thumbnail lists are built in the constructor, once the view type is
        /// known.
        /// </summary>
        protected override void InitializeSubVM()
        {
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
        /// The parameter is ignored. The target request type matches the one the new-album list
        /// loads with, and the category snapshot is passed along.
        /// </summary>
        private void OnNavigateNewAlbumList(object param)
        {
            if (CurrentViewType == MusicStoreViewTypes.MusicMainView)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView
                    , DataRequestTypes.GenreMainNewAlbumList, CurrentModel));
            }
            else if (CurrentViewType == MusicStoreViewTypes.GenreMainView)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView
                    , DataRequestTypes.GenreNewAlbumList, CurrentModel));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateNewAlbumList] Fail_OnNavigateNewAlbumList.");
            }
        }

        /// <summary>
        /// Mirrors OnNavigateNewAlbumList, using the hot-album request types.
        /// </summary>
        private void OnNavigateHotAlbumList(object param)
        {
            if (CurrentViewType == MusicStoreViewTypes.MusicMainView)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView
                    , DataRequestTypes.GenreMainHotAlbumList, CurrentModel));
            }
            else if (CurrentViewType == MusicStoreViewTypes.GenreMainView)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.AlbumThumbnailView
                    , DataRequestTypes.GenreHotAlbumList, CurrentModel));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateHotAlbumList] Fail_OnNavigateHotAlbumList.");
            }
        }

        /// <summary>
        /// Logs a fixed message on every call, then opens EventView for an Album; the main page
        /// opens AlbumDetailView instead. Any other parameter is only logged.
        /// </summary>
        private void OnNavigatePromotion(object param)
        {
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigatePromotion] 프로모션 이벤트 뷰에 대한 연동규격 정의 필요");
            if (param is Album)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.EventView, param as Album));
                return;
            }
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigatePromotion] param is not Album Type");
        }

        /// <summary>
        /// Assigned once in the constructor from the navigation parameter.
        /// </summary>
        private MusicStoreViewTypes CurrentViewType { get; set; }

        private string _defaultCategoryImage;
        public string DefaultCategoryImage
        {
            get
            {
                // Falls back to an image resource path inside the MusicStore assembly when the
                // value is null or empty, for example when a genre's CurrentCategoryImage is
                // empty. The fallback is stored without raising PropertyChanged.
                if ((string.IsNullOrEmpty(_defaultCategoryImage)))
                {
                    _defaultCategoryImage = "/MusicStore;component/Images/no_Music.png";
                }
                return _defaultCategoryImage;
            }
            set
            {
                _defaultCategoryImage = value;
                OnPropertyChanged("DefaultCategoryImage");
            }
        }
    }


}
