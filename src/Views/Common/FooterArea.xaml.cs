/*
 * Code-behind for the footer, a grid holding one image. It builds the XAML and, when first
 * unloaded, detaches its handler and clears DataContext, so the bindings let go of the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;

using Evvinor.Plugin.MusicStore;
using Evvinor.Plugin.StoreLib.ViewModels;

namespace Evvinor.Plugin.MusicStore.Views.Common
{
    /// <summary>
    /// FooterArea.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FooterArea : UserControl
    {
        public FooterArea()
        {
            this.InitializeComponent();
            this.Unloaded += new RoutedEventHandler(FooterArea_Unloaded);
        }

        private void FooterArea_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(FooterArea_Unloaded);
            this.DataContext = null;
        }
    }
}
