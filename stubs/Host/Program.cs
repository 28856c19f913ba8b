// Stand-in for the host program, and the program's start: builds the host's services, starts the store
// stand-in on a free loopback port, points the KT_TestServerDomain setting at it, loads the plug-in through
// IPlugin as the host would and shows its main view in the host's window.
using System;
using System.IO;
using System.Windows;
using Evvinor.Host;
using Evvinor.Interface.Framework;
using Evvinor.Plugin.MusicStore.Plugin;
using Evvinor.Plugin.StoreLib.Utils;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EvvinorHost");
            PluginHost pluginHost = PluginHost.Create(dataFolder);

            using (StoreServer.StoreServer store = new StoreServer.StoreServer())
            {
                store.Start(0);
                StoreRegistryUtil.SetMusicStoreValue("KT_TestServerDomain", store.Address);

                IPlugin plugin = new MusicStorePlugin();
                plugin.Load(pluginHost);
                ((PluginTree)pluginHost.PluginTree).CurrentPlugin = plugin;

                ShowWindow(plugin);
                plugin.Unload();
            }
        }

        /// <summary>
        /// WPF starts here: the host's window with the plug-in's node, its playlists and its main view.
        /// </summary>
        private static void ShowWindow(IPlugin plugin)
        {
            Application application = new Application();
            // the views are built once the dispatcher runs, so the store's answers come back on its thread
            application.Startup += (sender, e) => new HostWindow(plugin).Show();
            application.Run();
        }
    }
}
