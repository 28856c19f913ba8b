// Stand-in for the host framework's drag origin kinds.
namespace Evvinor.Interface.Framework
{
    public enum DragFromType
    {
        Playlist
    }
}
