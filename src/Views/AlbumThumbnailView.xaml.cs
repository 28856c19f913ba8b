/*
 * Loads a user control from its XAML, then detaches its DataContext when unloaded and stops
 * mouse-wheel events at its grid handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class AlbumThumbnailView : UserControl
    {
        public AlbumThumbnailView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(AlbumThumbnailView_Unloaded);
        }

        private void AlbumThumbnailView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(AlbumThumbnailView_Unloaded);
            // Clearing DataContext drops this control's hold on the bound object; a later reload
            // leaves it null unless reassigned.
            this.DataContext = null;
        }

        private void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A handled wheel event is not passed on to ordinary handlers of ancestor elements.
            e.Handled = true;
        }
    }
}
