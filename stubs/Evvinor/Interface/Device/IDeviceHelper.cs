// Stand-in for the host's per-device helper that transfers files to a device.
namespace Evvinor.Interface.Device
{
    public interface IDeviceHelper
    {
        void TransferToDevice(TransferDeviceASyncParam param, TransferDeviceASyncFlag flag);
    }
}
