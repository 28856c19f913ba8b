// Stand-in for the host framework's services handed to a plug-in (IPlugin.PluginHost).
using Evvinor.Interface.Database;
using Evvinor.Interface.Device;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Util;

namespace Evvinor.Interface.Framework
{
    public interface IPluginHost
    {
        IEvvinorLogger EvvinorLogger { get; }

        IPlayerControl Player { get; }

        IDeviceCenter DeviceCenter { get; }

        IDBManager CoreDBManager { get; }

        IPluginTree PluginTree { get; }

        IMediaDB MusicDB { get; }

        IMediaDB VideoDB { get; }
    }
}
