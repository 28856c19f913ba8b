/*
 * Code-behind for a playlist view with a MultiDragListView and a Loading overlay. When first
 * unloaded, it unhooks its handler and sets DataContext to null, releasing the view model from its
 * bindings.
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
    /// StreamingPlaylistView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class StreamingPlaylistView : UserControl
    {
        public StreamingPlaylistView()
        {
            this.InitializeComponent();
            this.Unloaded += new RoutedEventHandler(StreamingPlaylistView_Unloaded);
        }

        private void StreamingPlaylistView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(StreamingPlaylistView_Unloaded);
            this.DataContext = null;
        }


    }
}
