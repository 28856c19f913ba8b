/*
 * Code-behind for the other-albums panel; construction only loads the paired XAML, which supplies
 * all of its content.
 */
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for RelationOtherAlbum.xaml
    /// </summary>
    public partial class RelationOtherAlbum : UserControl
    {
        #region CONSTRUCTOR

        public RelationOtherAlbum()
        {
            InitializeComponent();
        }
        #endregion
    }
}
