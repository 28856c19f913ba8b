/*
 * Only builds its XAML, the rating, comment box, buttons and comment list with a
 * NormalNextListPagingControl; all behavior comes from those controls and the data bound to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.Windows.Media.Effects;

using Evvinor.Plugin.MusicStore.ViewModels;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// AlbumOpinion.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AlbumOpinion : UserControl
    {
        public AlbumOpinion()
        {
            this.InitializeComponent();
        }
    }
}
