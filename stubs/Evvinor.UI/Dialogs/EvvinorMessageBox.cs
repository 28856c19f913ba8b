// Stand-in for the host's message box dialog: shows System.Windows.MessageBox.
using System.Windows;

namespace Evvinor.UI.Dialogs
{
    public static class EvvinorMessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static MessageBoxResult Show(string text, string title)
        {
            return MessageBox.Show(text, title);
        }

        public static MessageBoxResult Show(string text, string title, MessageBoxButton button)
        {
            return MessageBox.Show(text, title, button);
        }

        public static MessageBoxResult Show(string text, string title, MessageBoxButton button, MessageBoxImage image)
        {
            return MessageBox.Show(text, title, button, image);
        }
    }
}
