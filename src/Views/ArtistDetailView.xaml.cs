/*
 * Loads a detail control from XAML and, on the first unload, removes its own handler and nulls
 * DataContext, releasing the bound object.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class ArtistDetailView : UserControl
    {
        public ArtistDetailView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(ArtistDetailView_Unloaded);
        }

        private void ArtistDetailView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(ArtistDetailView_Unloaded);
            this.DataContext = null;
        }
    }
}
