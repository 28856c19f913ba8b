namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System;
    using System.Windows.Input;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Popup;

    /// <summary>
    /// 메시지 팝업 ViewModel: shows the StoreMessage handed in the popup's model; OK answers true, cancel false.
    /// For the mobile service notice (QuavilorMobileNotice) cancel means "don't show today".
    /// </summary>
    public class StoreMessagePopupVM : MusicStorePopupVMBase
    {
        private readonly IPopupParam _popupParam;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        public StoreMessagePopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            _popupParam = popupParam;
            this.StoreMessage = popupParam == null ? null : popupParam.Model as StoreMessage;
        }

        public StoreMessage StoreMessage { get; private set; }

        /// <summary>
        /// The parameter is the popup view, closed after the answer.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                _okCommand = _okCommand ?? new RelayCommand((param) => this.OnAnswer(true, param));
                return _okCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                _cancelCommand = _cancelCommand ?? new RelayCommand((param) => this.OnAnswer(false, param));
                return _cancelCommand;
            }
        }

        private void OnAnswer(bool answer, object view)
        {
            this.PopupResult = answer;
            if (!answer && _popupParam != null && MusicStorePopupTypes.QuavilorMobileNotice.Equals(_popupParam.PopupType))
            {
                MusicStoreManager.Instance.SetIsTodayNotPopup(DateTime.Today);
            }

            this.PopupCloseCommand.Execute(view);
        }
    }
}
