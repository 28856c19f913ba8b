/*
 * Code-behind for the related-contents information panel; it only loads the paired XAML, which
 * defines the panel's content.
 */
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for RelationContentsInfor.xaml
    /// </summary>
    public partial class RelationContentsInfor : UserControl
    {
        #region CONSTRUCTOR

        public RelationContentsInfor()
        {
            InitializeComponent();
        }
        #endregion
    }
}
