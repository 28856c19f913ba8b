namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class SignInPopupVM : MusicStorePopupVMBase
    {
        public SignInPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
    }
}
