/*
 * Code-behind for the related music-video panel; the constructor only loads the XAML markup, so
 * layout and data binding live entirely in that markup.
 */
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for RelationMusicVideo.xaml
    /// </summary>
    public partial class RelationMusicVideo : UserControl
    {
        #region CONSTRUCTOR
        public RelationMusicVideo()
        {
            InitializeComponent();
        }
        
        #endregion

    }
}
