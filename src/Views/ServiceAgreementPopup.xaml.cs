/*
 * Agreement popup deriving from PopupViewBase, constructed solely by loading its XAML.
 */
using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class ServiceAgreementPopup : PopupViewBase
    {
        public ServiceAgreementPopup()
        {
            InitializeComponent();
        }
    }
}
