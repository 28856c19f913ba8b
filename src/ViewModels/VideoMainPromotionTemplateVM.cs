/*
 * Drives the video main promotion area: it requests the promotion video list for itself and owns
 * two child thumbnail list view models for new and hot videos, each given a light request type and
 * a command that opens the matching full list. Load failures from either child and error models
 * for its own request all end in OnFailToLoadModel. Refresh re-requests its own list and refreshes
 * both children, and Close unsubscribes from the children's failure events. InitializeSubVM has to
 * run before Refresh or Close, since both dereference the child view models.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using System;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class VideoMainPromotionTemplateVM : PromotionTemplateVMBase
    {
        #region Fields
        private ICommand _navigatePromotionCommand;
        /// <summary>
        /// Left null until the promotion response arrives.
        /// </summary>
        private MusicVideoList _promotionMusicVideoList;

        private VideoThumbnailListControlVM _hotThumbnailListControlVM;
        private VideoThumbnailListControlVM _newThumbnailListControlVM;
        #endregion
        #region Constructor
        public VideoMainPromotionTemplateVM()
        {
        }
        #endregion
        #region Properties
        public ICommand NavigatePromotionCommand
        {
            get
            {
                return _navigatePromotionCommand ?? (_navigatePromotionCommand = new RelayCommand(param => OnNavigatePromotion(param)));
            }
        }
        public MusicVideoList PromotionMusicVideoList
        {
            get
            {
                return _promotionMusicVideoList;
            }
            set
            {
                _promotionMusicVideoList = value;
                OnPropertyChanged("PromotionMusicVideoList");
            }
        }

        public VideoThumbnailListControlVM HotThumbnailListControlVM
        {
            get
            {
                return _hotThumbnailListControlVM;
            }
            set
            {
                _hotThumbnailListControlVM = value;
                OnPropertyChanged("HotThumbnailListControlVM");
            }
        }
        public VideoThumbnailListControlVM NewThumbnailListControlVM
        {
            get
            {
                return _newThumbnailListControlVM;
            }
            set
            {
                _newThumbnailListControlVM = value;
                OnPropertyChanged("NewThumbnailListControlVM");
            }
        }
        #endregion
        #region Methods
        private void OnNavigatePromotion(object param)
        {
            // A fixed note is logged on every call, before the parameter is checked.
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigatePromotion] 프로모션 이벤트 뷰에 대한 연동규격 정의 필요");
            // Only a MusicVideo parameter navigates to the event view; anything else, including
            // null, is logged and nothing happens.
            if (param is MusicVideo)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.EventView, param as MusicVideo));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigatePromotion] param is not Video Type");
            }
        }
        protected override void InitializeDataRequest()
        {
            // Runs from the base's InitializeDataRequest hook, so the base decides when the first
            // request goes out.
            this.RequestData(new StoreLib.WebData.DataRequestParam(DataRequestTypes.VideoPromotionVideoList));
        }

        protected override void InitializeSubVM()
        {
            // Each child gets a string resource title, a light request type for its own short
            // list, and a command bound to this class's navigation handler.
            NewThumbnailListControlVM = new VideoThumbnailListControlVM(CommonResource.StringResource.MS_RES0059, DataRequestTypes.VideoMainNewVideoListLight, new RelayCommand(param => OnNavigateNewVideoList(param)));
            // Subscribed here and unsubscribed in Close, so each child's failure reaches this view
            // model until it closes.
            NewThumbnailListControlVM.FailToLoadModel += NewThumbnailListControlVM_FailToLoadModel;

            HotThumbnailListControlVM = new VideoThumbnailListControlVM(CommonResource.StringResource.MS_RES0060, DataRequestTypes.VideoMainHotVideoListLight, new RelayCommand(param => OnNavigateHotVideoList(param)));
            HotThumbnailListControlVM.FailToLoadModel += HotThumbnailListControlVM_FailToLoadModel;
        }

        public override void Close()
        {
            base.Close();

            // Assumes InitializeSubVM already created both children; a null child would throw
            // here.
            NewThumbnailListControlVM.FailToLoadModel -= NewThumbnailListControlVM_FailToLoadModel;

            HotThumbnailListControlVM.FailToLoadModel -= HotThumbnailListControlVM_FailToLoadModel;
        }

        public override void Refresh()
        {
            base.Refresh();

            this.RequestData(new StoreLib.WebData.DataRequestParam(DataRequestTypes.VideoPromotionVideoList));
            // Children are refreshed after this view model's own request, so each one issues its
            // own request.
            NewThumbnailListControlVM.Refresh();
            HotThumbnailListControlVM.Refresh();
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // An error model ends in the shared failure path and leaves PromotionMusicVideoList
            // unchanged.
            if (args.Model is Evvinor.Plugin.StoreLib.Models.Error)
            {
                OnFailToLoadModel();
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.VideoPromotionVideoList:
                    // The as cast stores null if the response is not a MusicVideoList.
                    PromotionMusicVideoList = args.Model as MusicVideoList;
                    break;
            }
        }

        /// <summary>
        /// Separate handlers for hot and new let Close detach each one from its own child; both
        /// lead to the same failure handling.
        /// </summary>
        private void HotThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            OnFailToLoadModel();
        }

        private void NewThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            OnFailToLoadModel();
        }

        private void OnNavigateNewVideoList(object param)
        {
            // The full request type replaces the light one used by the child; a parameter that is
            // not an IContentsStoreModel is passed as null.
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.VideoThumbnailView, DataRequestTypes.VideoMainNewVideoList, param as IContentsStoreModel));
        }

        private void OnNavigateHotVideoList(object param)
        {
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.VideoThumbnailView, DataRequestTypes.VideoMainHotVideoList, param as IContentsStoreModel));
        }
        #endregion
    }
}
