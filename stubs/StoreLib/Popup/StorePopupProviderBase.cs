// Stand-in for StoreLib's popup provider base: pairs the popup's view model with its view and shows them in the host's
// popup frame, modally.
using System.Windows;
using System.Windows.Controls;
using Evvinor.UI.Dialogs;

namespace Evvinor.Plugin.StoreLib.Popup
{
    public abstract class StorePopupProviderBase : IPopupProvider
    {
        /// <summary>
        /// Shows the popup modally and returns its result: the view model's PopupResult, or the
        /// view's DialogResult when the view model left it unset. No view model or view: false.
        /// </summary>
        public bool Popup(IPopupParam popupParam)
        {
            IPopupableVM popupVM = CreatePopupVM(popupParam);
            UserControl popupView = CreatePopup(popupParam);
            if (popupVM == null || popupView == null)
                return false;

            popupView.DataContext = popupVM;

            EvvinorPopupFrame window = CreatePopupFrame(popupParam);
            window.Title = popupVM.PopupTitle;
            window.PopupContent = popupView;
            window.SizeToContent = SizeToContent.WidthAndHeight;
            window.ShowInTaskbar = false;

            Window owner = Application.Current != null ? Application.Current.MainWindow : null;
            if (owner != null && owner != window && owner.IsVisible)
                window.Owner = owner;

            if (popupVM.IsCenterScreen)
                window.WindowStartupLocation = window.Owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            if (popupVM.IsFullScreenMode)
                window.WindowState = WindowState.Maximized;
            if (!popupVM.HasCloseButton)
                window.WindowStyle = WindowStyle.None;

            window.ShowDialog();

            bool? result = popupVM.PopupResult;
            if (result == null && popupView is PopupViewBase)
                result = ((PopupViewBase)popupView).DialogResult;
            return result == true;
        }

        /// <summary>The host's popup frame the popup is shown in.</summary>
        protected virtual EvvinorPopupFrame CreatePopupFrame(IPopupParam popupParam)
        {
            return new EvvinorPopupFrame();
        }

        protected abstract IPopupableVM CreatePopupVM(IPopupParam popupParam);

        protected abstract UserControl CreatePopup(IPopupParam popupParam);
    }
}
