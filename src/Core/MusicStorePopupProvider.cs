using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.UI.Dialogs;

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 뮤직 스토어의 팝업 제공자: MusicStorePopupProviderBase maps each popup type to its view model and view;
    /// the video popup plays in the host's video player frame.
    /// </summary>
    public class MusicStorePopupProvider : MusicStorePopupProviderBase
    {
        protected override EvvinorPopupFrame CreatePopupFrame(IPopupParam popupParam)
        {
            if ((MusicStorePopupTypes)popupParam.PopupType == MusicStorePopupTypes.Video)
                return new VideoPlayerPopupFrame();
            return base.CreatePopupFrame(popupParam);
        }
    }
}
