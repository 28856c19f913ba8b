/*
 * Album detail view: the constructor loads the XAML and subscribes to Unloaded, and the first
 * unload unsubscribes and clears DataContext so the view no longer holds its data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics.Contracts;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// Interaction logic for AlbumDetailView.xaml
    /// </summary>
    public partial class AlbumDetailView : UserControl
    {
        #region CONSTRUCTOR
        public AlbumDetailView()
        {

            InitializeComponent();
            Unloaded += new RoutedEventHandler(AlbumDetailView_Unloaded);
        }

        void AlbumDetailView_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate for the same instance and method compares equal to the one added, so
            // this removes the original subscription and the handler runs only once.
            Unloaded -= new RoutedEventHandler(AlbumDetailView_Unloaded);
            DataContext = null;
        }
        #endregion
    }
}
