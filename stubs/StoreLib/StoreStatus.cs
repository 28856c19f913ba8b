// Stand-in for StoreLib's store connection status.
namespace Evvinor.Plugin.StoreLib
{
    public enum StoreStatus
    {
        ONLINE,
        OFFLINE,
        SERVERERROR
    }
}
