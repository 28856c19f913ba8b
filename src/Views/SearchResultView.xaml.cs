/*
 * Code-behind for the search-result view that loads its XAML and, on unload, detaches its Unloaded
 * handler and clears DataContext so the view stops referencing the result data.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.UI.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class SearchResultView : UserControl
    {
        public SearchResultView()
        {
            InitializeComponent();

            this.Unloaded += new RoutedEventHandler(SearchResultView_Unloaded);
        }

        void SearchResultView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching makes the cleanup run once for each subscription made in the constructor.
            this.Unloaded -= new RoutedEventHandler(SearchResultView_Unloaded);
            this.DataContext = null;
        }
    }
}
