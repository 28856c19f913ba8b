/*
 * Code-behind for the artist search-result view: it loads its XAML and, when unloaded, removes its
 * Unloaded handler and nulls its DataContext so the bound results are released.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.UI.Controls;
using Evvinor.Plugin.MusicStore.Views.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class SearchResultArtistView : UserControl
    {
        public SearchResultArtistView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(SearchResultArtistView_Unloaded);
        }

        void SearchResultArtistView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(SearchResultArtistView_Unloaded);
            // Clearing the DataContext leaves the view with no binding source once it has left the
            // tree.
            this.DataContext = null;
        }
    }
}
