/*
 * Code-behind for the SNS controls; the constructor only loads the paired XAML, which defines the
 * controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for SNSControls.xaml
    /// </summary>
    public partial class SNSControls : UserControl
    {
        public SNSControls()
        {
            InitializeComponent();
        }
    }
}
