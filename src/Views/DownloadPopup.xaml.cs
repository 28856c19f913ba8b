using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Views
{
    /// <summary>
    /// DownloadPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DownloadPopup : PopupViewBase
    {
        public DownloadPopup()
        {
            this.InitializeComponent();
        }
    }
}
