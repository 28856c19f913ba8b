/*
 * Code-behind for a search-result track list view. When unloaded, it unhooks its Unloaded handler
 * and clears DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for SearchResultTrackListView.xaml
  /// </summary>
  public partial class SearchResultTrackListView : UserControl
  {
    public SearchResultTrackListView()
    {
      InitializeComponent();

      this.Unloaded += new RoutedEventHandler(SearchResultTrackListView_Unloaded);
    }

    private void SearchResultTrackListView_Unloaded(object sender, RoutedEventArgs e)
    {
      // A new delegate for the same method and target compares equal to the one added in the
      // constructor, so this removes that subscription.
      this.Unloaded -= new RoutedEventHandler(SearchResultTrackListView_Unloaded);

      this.DataContext = null;
    }
  }

}
