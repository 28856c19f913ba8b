/*
 * A user control whose constructor only loads its XAML layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public partial class Listpaging : UserControl
    {
        public Listpaging()
        {
            InitializeComponent();
        }
    }
}
