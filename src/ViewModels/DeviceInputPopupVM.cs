namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System.Windows.Input;
    using Evvinor.MVVM;
    using Evvinor.Plugin.StoreLib.Popup;

    /// <summary>
    /// 기기 이름 입력 팝업 ViewModel: a name typed in; OK answers true.
    /// </summary>
    public class DeviceInputPopupVM : MusicStorePopupVMBase
    {
        private ICommand _okCommand;
        private string _inputText;

        public DeviceInputPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }

        public string InputText
        {
            get
            {
                return _inputText;
            }

            set
            {
                _inputText = value;
                this.OnPropertyChanged("InputText");
            }
        }

        /// <summary>
        /// The parameter is the popup view, closed after the answer.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                _okCommand = _okCommand ?? new RelayCommand((param) =>
                {
                    this.PopupResult = true;
                    this.PopupCloseCommand.Execute(param);
                });
                return _okCommand;
            }
        }
    }
}
