/*
 * Code-behind for the thumbnail list; the constructor only loads the paired XAML, so the list's
 * items, layout and bindings are all defined there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for ThumbnailListControl.xaml
    /// </summary>
    public partial class ThumbnailListControl : UserControl
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public ThumbnailListControl()
        {
            InitializeComponent();


        }
    }
}
