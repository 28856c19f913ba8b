// Stand-in for the host's description of a connected device.
namespace Evvinor.Interface.Device
{
    public interface IDeviceInfo
    {
        string Name { get; }
    }
}
