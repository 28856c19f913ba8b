/*
 * Code-behind for a video main view. When unloaded, it removes its own Unloaded handler and sets
 * DataContext to null, so the bound data is no longer referenced.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for VideoMainView.xaml
  /// </summary>
  public partial class VideoMainView : UserControl
  {
    public VideoMainView()
    {
      InitializeComponent();
      this.Unloaded += new RoutedEventHandler(VideoMainView_Unloaded);
    }

    private void VideoMainView_Unloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= new RoutedEventHandler(VideoMainView_Unloaded);

      this.DataContext = null;
    }
  }
}
