namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Plugin.StoreLib.Popup;

    public class StoreMessagePopupVM : MusicStorePopupVMBase
    {
        public StoreMessagePopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
    }
}
