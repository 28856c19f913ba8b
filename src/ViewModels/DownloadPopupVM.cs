namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class DownloadPopupVM : MusicStorePopupVMBase
    {
        public DownloadPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
    }
}
