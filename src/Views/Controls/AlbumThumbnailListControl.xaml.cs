/*
 * Only builds its XAML: a title TextBlock stacked above a ListBox of thumbnails. Titles and items
 * come from bindings, with no logic here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.WebData;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// AlbumThumbnailListControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlbumThumbnailListControl : UserControl
    {
        public AlbumThumbnailListControl()
        {
            this.InitializeComponent();
        }
    }
}
