// Stand-in for the host's service set handed to a plug-in (IPlugin.PluginHost).
using Evvinor.Interface.Database;
using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Util;

namespace Evvinor.Host
{
    public class PluginHost : IPluginHost
    {
        public PluginHost(IEvvinorLogger logger, IDeviceCenter deviceCenter, IDBManager coreDBManager,
            IPluginTree pluginTree, IMediaDB musicDB, IMediaDB videoDB)
        {
            EvvinorLogger = logger;
            DeviceCenter = deviceCenter;
            CoreDBManager = coreDBManager;
            PluginTree = pluginTree;
            MusicDB = musicDB;
            VideoDB = videoDB;
        }

        public IEvvinorLogger EvvinorLogger { get; private set; }

        public IDeviceCenter DeviceCenter { get; private set; }

        public IDBManager CoreDBManager { get; private set; }

        public IPluginTree PluginTree { get; private set; }

        public IMediaDB MusicDB { get; private set; }

        public IMediaDB VideoDB { get; private set; }
    }
}
