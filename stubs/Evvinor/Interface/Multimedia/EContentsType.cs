// Stand-in for the host framework's contents kinds.
namespace Evvinor.Interface.Multimedia
{
    public enum EContentsType
    {
        MUSIC
    }
}
