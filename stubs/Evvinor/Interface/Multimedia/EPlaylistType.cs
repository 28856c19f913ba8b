// Stand-in for the host framework's playlist kinds (CUSTOM: a user's streaming playlist; BUY_LIST: purchased music; User: the host's own playlists).
namespace Evvinor.Interface.Multimedia
{
    public enum EPlaylistType
    {
        CUSTOM,
        BUY_LIST,
        AUDIO,
        VIDEO,
        User
    }
}
