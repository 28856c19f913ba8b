namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.Plugin.MusicStore.Core;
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
            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            switch (requestType) {
                case DataRequestTypes.PromotionD_EventInfo:
                    break;

                case DataRequestTypes.PromotionD_AlbumInfo:
                    break;

                case DataRequestTypes.PromotionD_SongList:
                    break;
            }
        }

        #endregion Public Method
    }
}
