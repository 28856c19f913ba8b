/*
 * Code-behind for the account view: it loads its XAML and, once the control is unloaded, unhooks
 * its Unloaded handler and sets DataContext to null so the bound data is no longer referenced.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;
using Evvinor.Interface;
using Evvinor.Plugin.MusicStore.Core;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class MyAccountView : UserControl
    {
        public MyAccountView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(MyAccountView_Unloaded);
        }

        void MyAccountView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(MyAccountView_Unloaded);
            // With DataContext cleared, the view holds no reference to its account data after it
            // leaves the tree.
            this.DataContext = null;
        }  
    }
}
