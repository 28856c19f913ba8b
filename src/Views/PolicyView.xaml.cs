/*
 * Code-behind for a policy view. When the view unloads, it detaches its own Unloaded handler and
 * sets DataContext to null, so the control no longer references its bound data.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for PolicyView.xaml
  /// </summary>
  public partial class PolicyView : UserControl
  {
    public PolicyView()
    {
      InitializeComponent();
      this.Unloaded += new RoutedEventHandler(PolicyView_Unloaded);
    }

    private void PolicyView_Unloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= new RoutedEventHandler(PolicyView_Unloaded);

      this.DataContext = null;
    }
  }
}
