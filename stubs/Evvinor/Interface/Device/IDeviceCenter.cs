// Stand-in for the host's device center (IPluginHost.DeviceCenter).
using System.Collections.Generic;

namespace Evvinor.Interface.Device
{
    public interface IDeviceCenter
    {
        IList<IDeviceInfo> GetDeviceListForPelroLix(bool refresh);

        IDeviceHelper GetDeviceHelper(IDeviceInfo device);
    }
}
