/*
 * Code-behind for the notice list view. It loads its XAML, and when the control unloads it removes
 * its own Unloaded handler and sets DataContext to null, so the list's bindings lose their source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Locale;
using Evvinor.Plugin.MusicStore.Views.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// NoticeListView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class NoticeListView : UserControl
    {
        public NoticeListView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(NoticeListView_Unloaded);
        }

        void NoticeListView_Unloaded(object sender, RoutedEventArgs e)
        {
            // The removal works because delegates built from the same method on the same instance
            // compare equal.
            this.Unloaded -= new RoutedEventHandler(NoticeListView_Unloaded);
            // Clearing the DataContext here means a reloaded instance shows nothing until a new
            // DataContext is supplied.
            this.DataContext = null;
        }
    }
}
