/*
 * Builds a thumbnail control from XAML that, when unloaded, unsubscribes once and clears its
 * DataContext, and swallows mouse-wheel events at its grid handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class CustomAlbumThumbnailView : UserControl
    {
        public CustomAlbumThumbnailView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(CustomAlbumThumbnailView_Unloaded);
        }

        private void CustomAlbumThumbnailView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler means it fires once; the constructor never re-adds it, so a
            // reload skips cleanup.
            this.Unloaded -= new RoutedEventHandler(CustomAlbumThumbnailView_Unloaded);
            this.DataContext = null;
        }

        private void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Setting Handled blocks the wheel event's further bubbling.
            e.Handled = true;
        }
    }
}
