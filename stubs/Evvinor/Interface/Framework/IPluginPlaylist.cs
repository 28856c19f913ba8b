// Stand-in for the host framework's plug-in playlist contract.
using Evvinor.Interface.Multimedia;

namespace Evvinor.Interface.Framework
{
    public interface IPluginPlaylist
    {
        string Name { get; set; }

        EPlaylistType PlaylistType { get; }
    }
}
