/*
 * A user control whose constructor only loads its XAML visuals through InitializeComponent.
 */
using System.Windows.Markup;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public partial class LogoControls : UserControl
    {
        public LogoControls()
        {
            InitializeComponent();
        }
    }
}
