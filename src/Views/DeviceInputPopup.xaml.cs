/*
 * Popup view derived from PopupViewBase that only loads its XAML content.
 */
using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class DeviceInputPopup : PopupViewBase
    {
        public DeviceInputPopup()
        {
            InitializeComponent();
        }
    }
}
