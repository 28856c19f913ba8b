using System;
using System.IO;
using System.Threading;
using Evvinor.Host;
using Evvinor.Interface.Framework;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Plugin;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib.WebData;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// The program as the host starts it: the store stand-in on a free loopback port, the setting pointed at
    /// it, the host's services in a fresh folder, and the plug-in loaded through IPlugin.
    /// </summary>
    public sealed class StoreFixture : IDisposable
    {
        public StoreFixture()
        {
            // the store stand-in and the plug-in's requests share the pool, which starts small under Mono
            ThreadPool.SetMinThreads(32, 32);
            Server = new StoreServer.StoreServer();
            Server.Start(0);
            StoreRegistryUtil.SetMusicStoreValue("KT_TestServerDomain", Server.Address);

            DataFolder = Path.Combine(Path.GetTempPath(), "MusicStoreTests", Guid.NewGuid().ToString("N"));
            Host = PluginHost.Create(DataFolder);
            Plugin = new MusicStorePlugin();
            Plugin.Load(Host);
        }

        public StoreServer.StoreServer Server { get; private set; }

        public string DataFolder { get; private set; }

        public PluginHost Host { get; private set; }

        public IPlugin Plugin { get; private set; }

        /// <summary>
        /// A data request as the screens send it, waiting for its callback.
        /// </summary>
        public IContentsStoreModel Request(DataRequestTypes type, IContentsStoreModel model = null, string page = null, ITailModel tail = null)
        {
            return Request(new DataRequestParam(type, model, page) { TailModel = tail });
        }

        public IContentsStoreModel Request(IDataRequestParam param)
        {
            ModelLoadedEventArgs loaded = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                MusicStoreManager.Instance.RequestData(param, args => { loaded = args; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "no answer to " + param.DataRequestType);
            }
            Assert.Same(param, loaded.DataRequestParam);
            return loaded.Model;
        }

        public void Dispose()
        {
            Plugin.Unload();
            Server.Dispose();
        }
    }

    [CollectionDefinition("store")]
    public class StoreCollection : ICollectionFixture<StoreFixture>
    {
    }
}
