/*
 * Code-behind for the start loading layer; the constructor only loads the XAML, so any animation
 * or layout it shows lives there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for StartLoadingControl.xaml
    /// </summary>
    public partial class StartLoadingControl : UserControl
    {
        public StartLoadingControl()
        {
            InitializeComponent();            
        }
    }
}
