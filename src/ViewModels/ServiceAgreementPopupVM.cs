namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System.Windows.Input;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Models;

    /// <summary>
    /// 이용 약관 팝업 ViewModel: the store's agreements (CommonResource.Agreements, loaded at start); agreeing answers true.
    /// </summary>
    public class ServiceAgreementPopupVM : MusicStorePopupVMBase
    {
        private ICommand _agreeCommand;

        public ServiceAgreementPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }

        public AgreementList Agreements
        {
            get
            {
                return CommonResource.Agreements;
            }
        }

        /// <summary>
        /// The parameter is the popup view, closed after the answer.
        /// </summary>
        public ICommand AgreeCommand
        {
            get
            {
                _agreeCommand = _agreeCommand ?? new RelayCommand((param) =>
                {
                    this.PopupResult = true;
                    this.PopupCloseCommand.Execute(param);
                });
                return _agreeCommand;
            }
        }
    }
}
