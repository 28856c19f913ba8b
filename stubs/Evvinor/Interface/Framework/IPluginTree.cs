// Stand-in for the host framework's plug-in tree (IPluginHost.PluginTree).
namespace Evvinor.Interface.Framework
{
    public interface IPluginTree
    {
        IPlugin CurrentPlugin { get; set; }

        void SelectPlaylist(IPlugin plugin, string playlistName);

        IPluginTreeItem GetPluginPlaylistVM(IPlugin plugin, string playlistName);
    }
}
