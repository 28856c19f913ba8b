/*
 * A user control whose constructor only builds its XAML-defined visuals through
 * InitializeComponent, adding no behaviour here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public partial class LoadingControl : UserControl
    {
        public LoadingControl()
        {
            InitializeComponent();
        }
       
    }
}
