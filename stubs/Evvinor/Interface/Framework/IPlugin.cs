// Stand-in for the host framework's plug-in contract (Evvinor.Interface.Framework.IPlugin).
using Evvinor.Interface.Util;

namespace Evvinor.Interface.Framework
{
    public interface IPlugin
    {
        IPluginHost PluginHost { get; }

        IEvvinorLogger EvvinorLogger { get; }

        PluginContextMenu ContextMenu { get; }
    }
}
