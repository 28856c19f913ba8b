// Stand-in for the host framework's plug-in playlist (a node under the plug-in in the host tree).
using System.Windows.Controls;
using Evvinor.Interface.Multimedia;
using Evvinor.MVVM;

namespace Evvinor.Interface.Framework
{
    public class PluginPlaylist : ViewModelBase, IPluginPlaylist
    {
        private string _name;
        // Kept as object so that creating a playlist loads no PresentationFramework type (Mono).
        private object _contextMenu;

        public PluginPlaylist(string name) : this(name, EPlaylistType.AUDIO)
        {
        }

        public PluginPlaylist(string name, EPlaylistType playlistType)
        {
            _name = name;
            PlaylistType = playlistType;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public EPlaylistType PlaylistType { get; private set; }

        public ContextMenu ContextMenu
        {
            get { return (ContextMenu)_contextMenu; }
            set { _contextMenu = value; }
        }

        public string TreeIconPath { get; set; }
    }
}
