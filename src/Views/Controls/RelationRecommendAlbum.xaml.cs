/*
 * Code-behind for the recommended-albums panel; the constructor does nothing beyond loading the
 * XAML, so its items and layout come from that markup and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for RelationRecommendAlbum.xaml
    /// </summary>
    public partial class RelationRecommendAlbum : UserControl
    {
        #region CONSTRUCTOR

        public RelationRecommendAlbum()
        {
            InitializeComponent();
        }
        #endregion
    }
}
