/*
 * Code-behind for the chart list; it only loads the XAML markup that defines the list.
 */
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for ChartList.xaml
    /// </summary>
    public partial class ChartList : UserControl
    {
        public ChartList()
        {
            InitializeComponent();
        }

    }
}
