namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Plugin.StoreLib.Popup;

    public class LyricsPopupVM : MusicStorePopupVMBase
    {
        public LyricsPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
    }
}
