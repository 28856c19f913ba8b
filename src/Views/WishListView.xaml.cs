/*
 * Code-behind for a wish list view. On unload, it unhooks itself and clears DataContext. It has
 * two header checkbox handlers that select or clear every row of the song list or the music video
 * list.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for WishListView.xaml
  /// </summary>
  public partial class WishListView : UserControl
  {
    public WishListView()
    {
      this.InitializeComponent();
      this.Unloaded += new RoutedEventHandler(WishListView_Unloaded);
    }

    private void WishListView_Unloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= new RoutedEventHandler(WishListView_Unloaded);

      this.DataContext = null;
    }

    /// <summary>
    /// IsChecked is a nullable bool, so "== true" sends both unchecked and indeterminate (null) to
    /// UnselectAll. A sender that is not a CheckBox is ignored.
    /// </summary>
    private void ListViewHeader_AllCheck_Click(object sender, RoutedEventArgs e)
    {
      CheckBox box = sender as CheckBox;
      if (box != null)
      {
        if (box.IsChecked == true)
        {
          this.ui_lsvWishListSongList.SelectAll();
        }
        else
        {
          this.ui_lsvWishListSongList.UnselectAll();
        }
      }
    }

    /// <summary>
    /// Same logic as the song header, but it acts on the music video list instead.
    /// </summary>
    private void MVListViewHeader_AllCheck_Click(object sender, RoutedEventArgs e)
    {
      CheckBox box = sender as CheckBox;

      if (box != null)
      {
        if (box.IsChecked == true)
        {
          this.ui_lsvWishListMVList.SelectAll();
        }
        else
        {
          this.ui_lsvWishListMVList.UnselectAll();
        }
      }
    }
  }
}
