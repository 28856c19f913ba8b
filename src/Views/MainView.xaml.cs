/*
 * Code-behind for the main view that loads its XAML and, on unload, removes its Unloaded handler
 * and nulls its DataContext to release the bound view model.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.MusicStore.ViewModels;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class MainView : UserControl
    {
        public MainView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(MainView_Unloaded);
        }

        void MainView_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= new RoutedEventHandler(MainView_Unloaded);
            // After this, bindings in the view resolve against no source until a DataContext is
            // set again.
            this.DataContext = null;
        }
        
    }
}
