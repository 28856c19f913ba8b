// Stand-in for the host's transfer request: which files go to which device connection.
namespace Evvinor.Interface.Device
{
    public class TransferDeviceASyncParam
    {
        public TransferDeviceASyncParam(IDeviceConnectionInfo connection, string[] files, string targetFolder = null)
        {
            Connection = connection;
            Files = files;
            TargetFolder = targetFolder;
        }

        public IDeviceConnectionInfo Connection { get; private set; }

        public string[] Files { get; private set; }

        /// <summary>Folder inside the device to copy into; null means the device's root.</summary>
        public string TargetFolder { get; private set; }
    }
}
