/*
 * Code-behind for the sort combo box; construction only loads its XAML, which holds the items and
 * any bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for SortingComboBox.xaml
    /// </summary>
    public partial class SortingComboBox : UserControl
    {
        public SortingComboBox()
        {
            InitializeComponent();
        }
    }
}
