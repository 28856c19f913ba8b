/*
 * Builds its XAML, a category TreeView, and gives itself a new CategoryControlVM as DataContext,
 * so it ignores any inherited one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.MusicStore.ViewModels;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// CategoryControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CategoryControl : UserControl
    {
        public CategoryControl()
        {
            this.InitializeComponent();

            this.DataContext = new CategoryControlVM();
        }
    }
}
