/*
 * Fallback view shown when the store fails to load; on its first unload it detaches its own
 * handler and clears DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// Interaction logic for FailToLoadStoreMainView.xaml
    /// </summary>
    public partial class FailToLoadStoreMainView : UserControl
    {
        #region CONSTRUCTOR
        public FailToLoadStoreMainView()
        {
            InitializeComponent();
            Unloaded += FailToLoadStoreMainView_Unloaded;
        }
        

        #region LOCAL HANDLER

        private void FailToLoadStoreMainView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first makes the cleanup run once; clearing DataContext drops the
            // view's reference to its data, and if the view is loaded again it stays null.
            Unloaded -= FailToLoadStoreMainView_Unloaded;
            DataContext = null;
        }

        #endregion

        #endregion
    }
}
