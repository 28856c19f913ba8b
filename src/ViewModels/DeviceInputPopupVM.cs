namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System.Windows.Input;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Popup;

    /// <summary>
    /// 기기 이름 입력 팝업 ViewModel: a name typed for the computer handed in the popup's model (MyComputer);
    /// OK gives it the name and answers true.
    /// </summary>
    public class DeviceInputPopupVM : MusicStorePopupVMBase
    {
        private ICommand _okCommand;
        private string _inputText;

        public DeviceInputPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            this.Model = popupParam == null ? null : popupParam.Model;
            if (this.Model is MyComputer)
            {
                this.InputText = (this.Model as MyComputer).NickName;
            }
        }

        public IContentsStoreModel Model { get; private set; }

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
                    if (this.Model is MyComputer)
                    {
                        (this.Model as MyComputer).NickName = this.InputText;
                    }

                    this.PopupResult = true;
                    this.PopupCloseCommand.Execute(param);
                });
                return _okCommand;
            }
        }
    }
}
