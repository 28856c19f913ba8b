// Stand-in for the host's transfer request: the files to copy (the helper it is handed to is the device's).
namespace Evvinor.Interface.Device
{
    public class TransferDeviceASyncParam
    {
        /// <summary>connection and targetFolder: the device's helper copies the files to its root.</summary>
        public TransferDeviceASyncParam(IDeviceConnectionInfo connection, string[] files, string targetFolder = null)
        {
            Files = files;
        }

        public string[] Files { get; private set; }
    }
}
