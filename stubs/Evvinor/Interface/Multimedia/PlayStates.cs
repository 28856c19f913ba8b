// Stand-in for the host framework's player states.
namespace Evvinor.Interface.Multimedia
{
    public enum PlayStates
    {
        Ready,
        PLAYING,
        PAUSE,
        STOP
    }
}
