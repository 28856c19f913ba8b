/*
 * A wrapping TextBlock that treats its own text as a link: a left click passes the text to the
 * system shell to open, and the theme style keyed to this type is used.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public class HyperLinkTextBlock : TextBlock
    {
        static HyperLinkTextBlock()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HyperLinkTextBlock),
                new FrameworkPropertyMetadata(typeof(HyperLinkTextBlock)));
        }

        public HyperLinkTextBlock()
        {
            MouseLeftButtonDown += new MouseButtonEventHandler(HyperLinkTextBlock_MouseLeftButtonDown);
            this.TextWrapping = TextWrapping.Wrap;
        }

        /// <summary>
        /// Nothing is launched when the text is empty, and any exception from the launch is
        /// dropped, so an address that cannot be opened leaves no trace.
        /// </summary>
        private void HyperLinkTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string url = Text;
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    Process.Start(new ProcessStartInfo(url));
                }
            }
            catch
            {
            }
        }        
    }
}
