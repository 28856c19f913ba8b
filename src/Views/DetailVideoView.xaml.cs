/*
 * Creates a video detail control from XAML and, on unload, removes its handler before setting
 * DataContext to null to drop the bound data.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class DetailVideoView : UserControl
    {
        public DetailVideoView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(DetailVideoView_Unloaded);
        }

        private void DetailVideoView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(DetailVideoView_Unloaded);
            this.DataContext = null;
        }
    }
}
