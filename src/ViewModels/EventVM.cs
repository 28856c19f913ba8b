/*
 * Shows one promotion: on construction it fires three data requests that all carry the navigation
 * model, and as each answer comes back OnModelLoaded sorts it by request type into one of three
 * bindable properties. The requests run independently, so the properties fill in whatever order
 * the answers arrive, and each setter raises a change notification so the view updates piece by
 * piece.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.WebData;

    /// <summary>
    /// 프로모션 VM
    /// </summary>
    public class EventVM : MusicStorePlayVMBase {
        #region Public Method

        public EventVM(INavigationParam param)
            : base(param) {
            // With no parameter there is no model to send, so the view model logs and stays empty;
            // no request is made and every property stays null.
            if (param == null) {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[EventVM] param is null");
                return;
            }

            RequestData(new DataRequestParam(DataRequestTypes.PromotionD_EventInfo, param.Model));
            RequestData(new DataRequestParam(DataRequestTypes.PromotionD_AlbumInfo, param.Model));
            RequestData(new DataRequestParam(DataRequestTypes.PromotionD_SongList, param.Model));
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args) {
            base.OnModelLoaded(args);
            // The request type set in the constructor is the only way to tell the three answers
            // apart. The `as` casts leave a property null when the answer is of another type, for
            // example an error model.
            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            switch (requestType) {
                case DataRequestTypes.PromotionD_EventInfo:
                    PromotionD_EventInfo = args.Model as Album;
                    break;

                case DataRequestTypes.PromotionD_AlbumInfo:
                    PromotionD_AlbumInfo = args.Model as AlbumList;
                    break;

                case DataRequestTypes.PromotionD_SongList:
                    PromotionD_SongList = args.Model as SongList;
                    break;
            }
        }

        #endregion Public Method

        #region Properties

        private Album _promotionD_EventInfo;
        public Album PromotionD_EventInfo {
            get { return _promotionD_EventInfo; }
            set { _promotionD_EventInfo = value; OnPropertyChanged("PromotionD_EventInfo"); }
        }

        private AlbumList _promotionD_AlbumInfo;
        public AlbumList PromotionD_AlbumInfo {
            get { return _promotionD_AlbumInfo; }
            set { _promotionD_AlbumInfo = value; OnPropertyChanged("PromotionD_AlbumInfo"); }
        }

        private SongList _promotionD_SongList;
        public SongList PromotionD_SongList {
            get { return _promotionD_SongList; }
            set { _promotionD_SongList = value; OnPropertyChanged("PromotionD_SongList"); }
        }

        #endregion Properties
    }
}
