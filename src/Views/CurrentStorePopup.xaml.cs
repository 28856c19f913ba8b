/*
 * Popup on PopupViewBase whose constructor only builds its XAML-defined content.
 */
using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class CurrentStorePopup : PopupViewBase
    {
        public CurrentStorePopup()
        {
            InitializeComponent();
        }
    }
}
