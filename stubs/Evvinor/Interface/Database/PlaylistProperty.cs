// Stand-in for the host's playlist description written to a playlist property table.
using Evvinor.Interface.Multimedia;

namespace Evvinor.Interface.Database
{
    public class PlaylistProperty
    {
        public PlaylistProperty(string title, EContentsType contentsType, EPlaylistType playlistType)
        {
            Title = title;
            ContentsType = contentsType;
            PlaylistType = playlistType;
        }

        public string Title { get; private set; }

        public EContentsType ContentsType { get; private set; }

        public EPlaylistType PlaylistType { get; private set; }
    }
}
