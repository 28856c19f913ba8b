// Stand-in for the host framework's log levels.
namespace Evvinor.Interface.Util
{
    public enum LOG_LEVEL
    {
        INFO
    }
}
