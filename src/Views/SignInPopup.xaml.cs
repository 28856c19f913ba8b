/*
 * Code-behind for the sign-in popup that manages keyboard focus and opens link buttons. On Loaded
 * the ID box is focused with its text selected, and whenever the password box gains focus its
 * whole content is selected so typing replaces it. Link_Click treats a button's string content as
 * an address and opens it only if Verifier.IsUrl accepts it.
 */
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.StoreLib.Popup;
using System.Diagnostics;
using Evvinor.Plugin.StoreLib.Utils;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// SignInPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SignInPopup : PopupViewBase
    {
        public SignInPopup()
        {
            this.InitializeComponent();
            // 팝업이 초기화 된 후에 ID 텍스트 필드가 항상 포커스 되도록 처리함.
            this.Loaded += (object d, RoutedEventArgs e) =>
            {
                this.ui_txtID.Focus();
                this.ui_txtID.SelectAll();
            };

            // Registered once in the constructor, so the select-all applies to every focus, not
            // just the first.
            ui_txtPassword.GotFocus += new RoutedEventHandler(ui_txtPassword_GotFocus);
        }

        private void ui_txtPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // The type test keeps the handler harmless if it is ever attached to a sender that is
            // not a PasswordBox.
            if (sender is PasswordBox)
                (sender as PasswordBox).SelectAll();
        }

        /// <summary>
        /// The button's displayed text is also the address opened, so changing the label changes
        /// the link target.
        /// </summary>
        private void Link_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                Button button = sender as Button;
                object content = button.Content;
                // Non-string content, such as a TextBlock, or an empty string is ignored without
                // any error.
                if (content is string && !string.IsNullOrEmpty((string)content))
                {
                    // Process.Start is given the string directly, so whatever Verifier.IsUrl
                    // accepts is opened by the system's default handler for it.
                    if (Verifier.IsUrl((string)content))
                        Process.Start((string)content);
                }
            }
        }
    }
}
