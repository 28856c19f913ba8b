/*
 * Only builds its XAML, a grid that hosts the shared Loading control; no logic here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.UI.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// CircleLoadingControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CircleLoadingControl : UserControl
    {
        public CircleLoadingControl()
        {
            this.InitializeComponent();
        }
    }
}
