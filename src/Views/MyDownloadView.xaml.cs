/*
 * Code-behind for the download list view that only loads its XAML and, on unload, detaches its
 * Unloaded handler and clears its DataContext so its bindings release the download data source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// MyDownloadView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MyDownloadView : UserControl
    {
        public MyDownloadView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(MyDownloadView_Unloaded);
        }

        void MyDownloadView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here keeps the handler from running a second time if the same instance is
            // unloaded again later.
            this.Unloaded -= new RoutedEventHandler(MyDownloadView_Unloaded);
            this.DataContext = null;
        }  
    }
}
