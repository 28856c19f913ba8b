/*
 * Creates a track list control from XAML; when unloaded it detaches its own handler and clears
 * DataContext so bindings release their source.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class TrackListView : UserControl
    {
        public TrackListView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(TrackListView_Unloaded);
        }

        private void TrackListView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(TrackListView_Unloaded);
            this.DataContext = null;
        }
    }
}
