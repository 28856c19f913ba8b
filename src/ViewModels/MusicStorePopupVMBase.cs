namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Popup;
    using System.Windows.Input;
    using Evvinor.Plugin.MusicStore.Core;

    /// <summary>
    /// PopupView의 Base Class.
    /// </summary>
    public abstract class MusicStorePopupVMBase : MusicStoreVMBase, IPopupableVM
    {        
        private ICommand _popupCloseCommand;    
        private bool? _popupResult = null;

        /// <summary>
        /// PopupVM Instance를 생성.
        /// </summary>
        /// <param name="popupTitle"></param>
        /// <param name="hasCloseButton"></param>
        /// <param name="isFullScreenMode"></param>
        /// <param name="isCenterScreen"></param>
        public MusicStorePopupVMBase(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
        {            
            this.PopupTitle = popupTitle;
            this.HasCloseButton = hasCloseButton;
            this.IsFullScreenMode = isFullScreenMode;
            this.IsCenterScreen = isCenterScreen;
        }

        /// <summary>
        /// 팝업의 Visibility Binding을 위한 ICommand
        /// </summary>
        public ICommand PopupCloseCommand
        {
            get
            {
                _popupCloseCommand = _popupCloseCommand ?? new RelayCommand((param) => this.OnPopupCloseCommand(param));
                return _popupCloseCommand;
            }
        }

        private void OnPopupCloseCommand(object param)
        {
            if (param is PopupViewBase)
            {
                var popupView = param as PopupViewBase;
                PrepareClose();
                popupView.Close();
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnPopupCloseCommand] UserControl이 아니라서 팝업을 닫을 수 없습니다.");
            }
        }

        /// <summary>
        /// 팝업을 닫기 전, 팝업 닫기에 대한 후처리를 한다.
        /// </summary>
        public virtual void PrepareClose()
        {
        }

        /// <summary>
        /// 팝업의 Response Result - 팝업이 보여질때까지 실행(UI Block)
        /// </summary>
        public virtual bool? PopupResult
        {
            get
            {
                return this._popupResult;
            }

            set
            {
                _popupResult = value;
                this.OnPropertyChanged("PopupResult");
            }
        }

        /// <summary>
        /// 팝업 타이틀 - 팝업 Title이 바뀔 수 있으므로, Property. 
        /// </summary>
        public string PopupTitle { get; set; }

        /// <summary>
        /// 팝업이 Close버튼이 있는지 여부.
        /// </summary>
        public bool HasCloseButton { get; set; }

        /// <summary>
        /// 전체화면(PopupWindowSize.FullScreenMode) 일 때 팝업 크기 지정.
        /// </summary>
        public bool IsFullScreenMode { get; set; }

        /// <summary>
        /// PopupView를 Center로 보여지게 할 것인지 여부.
        /// </summary>
        public bool IsCenterScreen { get; set; }
    }
}
