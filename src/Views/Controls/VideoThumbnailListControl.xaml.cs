/*
 * Code-behind for the video thumbnail list; the constructor only loads the paired XAML, so the
 * list's items, layout and bindings are all defined there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for VideoThumbnailListControl.xaml
    /// </summary>
    public partial class VideoThumbnailListControl : UserControl
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public VideoThumbnailListControl()
        {
            InitializeComponent();


        }
    }
}
