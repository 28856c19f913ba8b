/*
 * Code-behind for a sub-main view. When unloaded, it removes its own Unloaded handler and clears
 * DataContext, dropping its reference to the bound data.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
  /// <summary>
  /// Interaction logic for SubMainView.xaml
  /// </summary>
  public partial class SubMainView : UserControl
  {
    public SubMainView()
    {
      InitializeComponent();
      this.Unloaded += new RoutedEventHandler(SubMainView_Unloaded);
    }

    private void SubMainView_Unloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= new RoutedEventHandler(SubMainView_Unloaded);

      this.DataContext = null;
    }
  }
}
