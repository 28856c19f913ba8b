// Stand-in for the host framework's playlist side of the player.
namespace Evvinor.Interface.Multimedia.MediaPlay
{
    public interface IPlayListControl
    {
        PlaylistProviderBase PlayListProvider { get; set; }
    }
}
