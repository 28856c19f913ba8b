/*
 * Fills a context-menu item with one entry per connected device. The entries are rebuilt each
 * time the context menu opens, so they follow devices that come and go; each runs the given
 * command with its device as the parameter.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
    public static class DeviceMenulistService
    {
        public static void SetDeviceMenuItems(MenuItem menuItem, ICommand command)
        {
            ContextMenu parent = menuItem.Parent as ContextMenu;
            if (parent == null)
            {
                return;
            }

            parent.Opened += (sender, e) =>
            {
                menuItem.Items.Clear();

                var devices = MusicStoreManager.Instance.DeviceList;
                if (devices == null)
                {
                    return;
                }

                foreach (var device in devices)
                {
                    MenuItem deviceMenuItem = new MenuItem();
                    deviceMenuItem.Header = device.Name;
                    deviceMenuItem.Command = command;
                    deviceMenuItem.CommandParameter = device;
                    menuItem.Items.Add(deviceMenuItem);
                }
            };
        }
    }
}
