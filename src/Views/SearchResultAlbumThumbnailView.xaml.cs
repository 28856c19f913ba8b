/*
 * Code-behind for a search-result album thumbnail view. On unload, it removes its Unloaded handler
 * and clears DataContext. It also supplies a wheel handler that swallows mouse-wheel events.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Evvinor.Interface.MainUI;
using Evvinor.Interface.Framework;
using Evvinor.Plugin.MusicStore.Core;
using System.Windows.Controls.Primitives;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for SearchResultAlbumThumbnailView.xaml
  /// </summary>
  public partial class SearchResultAlbumThumbnailView : UserControl
  {
    public SearchResultAlbumThumbnailView()
    {
      InitializeComponent();
      this.Unloaded += new RoutedEventHandler(SearchResultAlbumThumbnailView_Unloaded);
    }

    private void SearchResultAlbumThumbnailView_Unloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= new RoutedEventHandler(SearchResultAlbumThumbnailView_Unloaded);

      this.DataContext = null;
    }

    /// <summary>
    /// Setting Handled stops the bubbling MouseWheel event here, so ancestor elements that did not
    /// register for handled events, such as an outer scroll viewer, do not scroll.
    /// </summary>
    private void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
    {
      e.Handled = true;
    }
  }
}
