/*
 * Code-behind for a user control that loads its XAML and, once unloaded, detaches its own Unloaded
 * handler and clears its DataContext, which drops the control's reference to its bound data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// EventView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class EventView : UserControl
    {
        public EventView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(EventView_Unloaded);
        }

        void EventView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler makes this cleanup run once, so if the view is loaded again it
            // keeps a null DataContext unless one is assigned anew.
            this.Unloaded -= new RoutedEventHandler(EventView_Unloaded);
            this.DataContext = null;
        }
    }
}
