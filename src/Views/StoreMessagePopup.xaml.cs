/*
 * Message popup based on PopupViewBase whose constructor does nothing beyond loading XAML.
 */
using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class StoreMessagePopup : PopupViewBase
    {
        public StoreMessagePopup()
        {
            InitializeComponent();
        }
    }
}
