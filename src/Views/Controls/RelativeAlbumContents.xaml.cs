/*
 * Code-behind for the related album contents panel; its only step is loading the paired XAML, so
 * everything shown comes from that markup and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for RelativeAlbumContents.xaml
    /// </summary>
    public partial class RelativeAlbumContents : UserControl
    {
        #region CONSTRUCTOR

        public RelativeAlbumContents()
        {
            InitializeComponent();
        }
        #endregion


    }
}
