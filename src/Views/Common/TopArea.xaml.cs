/*
 * Code-behind for the header, which holds a SearchBox, a CategoryControl and a Loading overlay.
 * When first unloaded, it detaches its handler and clears DataContext. CategoryControl sets its own
 * DataContext, so clearing this one does not detach the category tree's view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Views.Controls;
using Evvinor.UI.Controls;
using Evvinor.Plugin.StoreLib.ViewModels;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.Views.Common
{
    /// <summary>
    /// TopArea.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TopArea : UserControl
    {
        public TopArea()
        {
            this.InitializeComponent();
            this.Unloaded += new RoutedEventHandler(TopArea_Unloaded);
        }

        private void TopArea_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(TopArea_Unloaded);
            this.DataContext = null;
        }
    }
}
