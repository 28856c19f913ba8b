// Stand-in for the host's transfer request: which files go to which device connection.
namespace Evvinor.Interface.Device
{
    public class TransferDeviceASyncParam
    {
        /// <summary>targetFolder: the callers give none; the files go to the device's root.</summary>
        public TransferDeviceASyncParam(IDeviceConnectionInfo connection, string[] files, string targetFolder = null)
        {
            Connection = connection;
            Files = files;
        }

        public IDeviceConnectionInfo Connection { get; private set; }

        public string[] Files { get; private set; }
    }
}
