/*
 * Loads a video layer control from XAML and, on unload, removes the handler it added in
 * construction and nulls DataContext, ending its bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class VideoLayerView : UserControl
    {
        public VideoLayerView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(VideoLayerView_Unloaded);
        }

        private void VideoLayerView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(VideoLayerView_Unloaded);
            this.DataContext = null;
        }
    }
}
