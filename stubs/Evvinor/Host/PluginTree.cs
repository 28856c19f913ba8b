// Stand-in for the host's plug-in tree: finds a plug-in's playlists by name and selects them.
using System.Collections.Generic;
using Evvinor.Interface.Framework;
using Evvinor.MVVM;

namespace Evvinor.Host
{
    public class PluginTree : IPluginTree
    {
        private readonly Dictionary<IPluginPlaylist, PluginTreeItem> _items = new Dictionary<IPluginPlaylist, PluginTreeItem>();

        public IPlugin CurrentPlugin { get; set; }

        /// <summary>Makes the plug-in current and, when it has a playlist of that name, selects it and tells the plug-in.</summary>
        public void SelectPlaylist(IPlugin plugin, string playlistName)
        {
            CurrentPlugin = plugin;
            IPluginPlaylist playlist = FindPlaylist(plugin, playlistName);
            if (playlist == null)
                return;
            ((IPlaylistFramework)plugin).OnPlaylistSelected(playlist, true);
        }

        /// <summary>The tree node of the plug-in's playlist of that name (the same node each time), or null.</summary>
        public IPluginTreeItem GetPluginPlaylistVM(IPlugin plugin, string playlistName)
        {
            IPluginPlaylist playlist = FindPlaylist(plugin, playlistName);
            if (playlist == null)
                return null;
            PluginTreeItem item;
            if (!_items.TryGetValue(playlist, out item))
            {
                item = new PluginTreeItem(playlist);
                _items.Add(playlist, item);
            }
            return item;
        }

        private static IPluginPlaylist FindPlaylist(IPlugin plugin, string playlistName)
        {
            var framework = plugin as IPlaylistFramework;
            if (framework == null || framework.PlaylistList == null)
                return null;
            foreach (IPluginPlaylist playlist in framework.PlaylistList)
            {
                if (playlist.Name == playlistName)
                    return playlist;
            }
            return null;
        }
    }

    /// <summary>A playlist node; the host's tree shows its name in edit mode while IsInEditMode is set.</summary>
    public class PluginTreeItem : ViewModelBase, IPluginTreeItem
    {
        private bool _isInEditMode;

        public PluginTreeItem(IPluginPlaylist playlist)
        {
            DataContext = playlist;
        }

        public object DataContext { get; private set; }

        public bool IsInEditMode
        {
            get { return _isInEditMode; }
            set
            {
                _isInEditMode = value;
                OnPropertyChanged("IsInEditMode");
            }
        }
    }
}
