/*
 * Code-behind for the video thumbnail search-result view, which only loads its XAML and, on
 * unload, unsubscribes its own Unloaded handler and sets DataContext to null to drop its reference
 * to the result data.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Views.Controls;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.UI.Controls;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// SearchResultVideoThumbnailView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SearchResultVideoThumbnailView : UserControl
    {
        public SearchResultVideoThumbnailView()
        {
            InitializeComponent();
            this.Unloaded += new RoutedEventHandler(SearchResultVideoThumbnailView_Unloaded);
        }

        void SearchResultVideoThumbnailView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing inside the handler limits this cleanup to the first unload of this
            // instance.
            this.Unloaded -= new RoutedEventHandler(SearchResultVideoThumbnailView_Unloaded);
            // Bindings in the thumbnails lose their source here, so a reused instance needs a
            // fresh DataContext.
            this.DataContext = null;
        }
    }
}
