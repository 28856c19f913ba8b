/*
 * Code-behind for the FAQ list view: it loads its XAML and tears down on unload by unhooking its
 * own handler and clearing its DataContext.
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
    public partial class FaqListView : UserControl
    {
        public FaqListView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(FaqListView_Unloaded);
        }

        void FaqListView_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate built from the same method and target equals the one added in the
            // constructor, so this removal succeeds.
            this.Unloaded -= new RoutedEventHandler(FaqListView_Unloaded);
            // Setting DataContext to null lets bindings in the XAML stop pointing at the old data
            // object.
            this.DataContext = null;
        }
    }
}
