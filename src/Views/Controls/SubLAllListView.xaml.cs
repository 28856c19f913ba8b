/*
 * Code-behind for the SubLAllListView list; it only loads the paired XAML, which defines the list
 * and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// Interaction logic for SubLAllListView.xaml
    /// </summary>
    public partial class SubLAllListView : UserControl
    {
        public SubLAllListView()
        {
            InitializeComponent();
        }
    }
}
