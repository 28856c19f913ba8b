/*
 * Hosts the store's scrollable content area and resets its scroll position when the user picks a
 * menu entry. On Loaded it subscribes to the Navigated event of the NavigationHelper on the shared
 * MusicStoreManager instance, and on Unloaded it unsubscribes and clears its DataContext. Because
 * the manager is a single shared instance, the subscription ties this view to it until Unloaded
 * removes it.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib;
using Evvinor.Interface;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// MusicStoreMainView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MusicStoreMainView : UserControl
    {
        public MusicStoreMainView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MusicStoreMainView_Loaded);
            this.Unloaded += new RoutedEventHandler(MusicStoreMainView_Unloaded);
        }

        void MusicStoreMainView_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on Loaded rather than in the constructor ties the subscription to the
            // time the view is in the visual tree.
            MusicStoreManager.Instance.NavigationHelper.Navigated += NavigationHelper_Navigated;
        }

        void NavigationHelper_Navigated(NavigationEventArgs args)
        {
            // Only navigation caused by a menu selection scrolls back to the top; other navigation
            // types keep the current scroll offset.
            if (args.NaviType == NavigationType.MenuSelection)
            {
                ui_scvContents.ScrollToHome();
            }
        }

        void MusicStoreMainView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Guard for the case where the shared manager instance is already gone when the view
            // unloads, which would otherwise raise a NullReferenceException.
            if(MusicStoreManager.Instance!=null)
                MusicStoreManager.Instance.NavigationHelper.Navigated -= NavigationHelper_Navigated;

            this.Unloaded -= new RoutedEventHandler(MusicStoreMainView_Unloaded);
            this.DataContext = null;
        }
    }
}
