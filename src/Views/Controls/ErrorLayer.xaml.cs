/*
 * Only builds its XAML, a failed-to-load message with a Reload button bound to the screen's view
 * model; the unused imports carry no behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using CommonResources = System.Windows.Resources;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.Core;

using Evvinor.UI.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// ErrorLayer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ErrorLayer : UserControl
    {       
        public ErrorLayer()
        {
            this.InitializeComponent();
        }

    }
}
