/*
 * Only builds its XAML, a grid with one ListBox for banner thumbnails; items, templates and
 * behavior come from bindings and styles rather than code.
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
    /// BannerThumbnailListControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BannerThumbnailListControl : UserControl
    {
        public BannerThumbnailListControl()
        {
            this.InitializeComponent();
        }
    }
}
