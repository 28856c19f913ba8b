// Stand-in for the host framework's plug-in contract (Evvinor.Interface.Framework.IPlugin).
using Evvinor.Interface.Util;

namespace Evvinor.Interface.Framework
{
    public interface IPlugin
    {
        IPluginHost PluginHost { get; }

        IEvvinorLogger EvvinorLogger { get; }

        PluginContextMenu ContextMenu { get; }

        /// <summary>The host hands its services to the plug-in it loads.</summary>
        void Load(IPluginHost pluginHost);

        /// <summary>The plug-in's main view (a WPF element) that the host shows.</summary>
        object GetMainView();

        void Unload();

        /// <summary>A search typed into the host's search box.</summary>
        void SearchContents(string keyword);
    }
}
