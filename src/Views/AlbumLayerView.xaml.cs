/*
 * Album layer view that, like the detail view, clears its DataContext on the first unload and then
 * stops listening for Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics.Contracts;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// Interaction logic for AlbumLayerView.xaml
    /// </summary>
    public partial class AlbumLayerView : UserControl
    {
        #region CONSTRUCTOR
        public AlbumLayerView()
        {

            InitializeComponent();
            Unloaded += AlbumLayerView_Unloaded;
        }

        void AlbumLayerView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaching before clearing keeps this cleanup to a single run; after it, DataContext
            // stays null even if the view is shown again.
            Unloaded -= AlbumLayerView_Unloaded;
            DataContext = null;
        }
        #endregion
        
    }
}
