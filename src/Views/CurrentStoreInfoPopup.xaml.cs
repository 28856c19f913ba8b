/*
 * Only builds its XAML, which is an empty grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// CurrentStoreInfoPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CurrentStoreInfoPopup : UserControl
    {
        public CurrentStoreInfoPopup()
        {
            this.InitializeComponent();
        }
    }
}
