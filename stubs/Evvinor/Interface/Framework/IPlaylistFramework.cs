// Stand-in for the host framework's playlist contract, implemented by a plug-in that shows playlists in the host tree.
using System.Collections.ObjectModel;

namespace Evvinor.Interface.Framework
{
    public interface IPlaylistFramework
    {
        ObservableCollection<IPluginPlaylist> PlaylistList { get; }

        void OnPlaylistSelected(IPluginPlaylist playlist, bool isSelected);

        // The host's tree hands these on as object: their WPF types would keep an implementing class from loading under Mono.

        /// <summary>The name edit on a playlist node ended (EditableTextChangedEventArgs).</summary>
        void OnPlaylistNameEdited(object editableTextChangedEventArgs);

        /// <summary>A key went up in the host's tree (KeyEventArgs).</summary>
        void OnPlaylistKeyUp(object keyEventArgs);

        /// <summary>Items dragged over a playlist node (DropInfo).</summary>
        void OnPlaylistDragOver(object dropInfo, IPluginPlaylist playlist);

        /// <summary>Items dropped on a playlist node, or on the plug-in's node when playlist is null (DropInfo).</summary>
        void OnPlaylistDrop(object dropInfo, IPluginPlaylist playlist);
    }
}
