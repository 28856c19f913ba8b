// Stand-in for StoreLib's popup view base: a UserControl that can close the window it is shown in.
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.StoreLib.Popup
{
    public class PopupViewBase : UserControl
    {
        /// <summary>
        /// The view's own result, read by the provider when the view model gives none.
        /// </summary>
        public bool? DialogResult { get; set; }

        public virtual void Close()
        {
            Window window = Window.GetWindow(this);
            if (window != null)
                window.Close();
        }
    }
}
