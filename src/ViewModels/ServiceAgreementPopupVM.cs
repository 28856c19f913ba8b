namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class ServiceAgreementPopupVM : MusicStorePopupVMBase
    {
        public ServiceAgreementPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
    }
}
