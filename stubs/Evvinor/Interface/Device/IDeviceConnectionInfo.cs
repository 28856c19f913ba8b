// Stand-in for the host's connection to a device (the target of a transfer).
namespace Evvinor.Interface.Device
{
    public interface IDeviceConnectionInfo
    {
        IDeviceInfo Parent { get; }
    }
}
