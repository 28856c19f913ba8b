// Stand-in for the host framework's playlist contract, implemented by a plug-in that shows playlists in the host tree.
using System.Collections.ObjectModel;

namespace Evvinor.Interface.Framework
{
    public interface IPlaylistFramework
    {
        ObservableCollection<IPluginPlaylist> PlaylistList { get; }

        void OnPlaylistSelected(IPluginPlaylist playlist, bool isSelected);
    }
}
