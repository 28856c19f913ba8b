/*
 * Code-behind for a playlist view that hosts a MultiDragListView. It only builds the XAML and, on
 * Unloaded, clears DataContext so the view stops holding its view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.UI.Controls;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// BuyMusicPlaylistView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BuyMusicPlaylistView : UserControl
    {
        public BuyMusicPlaylistView()
        {
            this.InitializeComponent();
            this.Unloaded += new RoutedEventHandler(BuyMusicPlaylistView_Unloaded);
        }

        private void BuyMusicPlaylistView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing through a new delegate works because delegates for the same method and
            // target compare equal; the handler therefore runs once.
            this.Unloaded -= new RoutedEventHandler(BuyMusicPlaylistView_Unloaded);
            this.DataContext = null;
        }
    }
}
