/*
 * Builds a video thumbnail control from XAML whose Unloaded handler runs once, unsubscribing
 * itself and clearing DataContext so the bound item is no longer referenced here.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class VideoThumbnailView : UserControl
    {
        public VideoThumbnailView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(VideoThumbnailView_Unloaded);
        }

        private void VideoThumbnailView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(VideoThumbnailView_Unloaded);
            this.DataContext = null;
        }
    }
}
