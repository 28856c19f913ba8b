/*
 * Code-behind for a popup that derives from PopupViewBase and only loads its XAML-defined content,
 * so its look and behavior come from the markup and the base class.
 */
using System.Windows;
using System.Windows.Controls;

using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Interface;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Views
{
    public partial class DeviceDeletePopup : PopupViewBase
    {
        public DeviceDeletePopup()
        {
            this.InitializeComponent();
        }
    }
}
