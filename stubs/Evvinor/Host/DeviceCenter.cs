// Stand-in for the host's device center: a device is a folder under a root folder; a transfer copies files into it.
using System.Collections.Generic;
using System.IO;
using Evvinor.Interface.Device;

namespace Evvinor.Host
{
    public class DeviceCenter : IDeviceCenter
    {
        private readonly string _rootFolder;

        public DeviceCenter(string rootFolder)
        {
            _rootFolder = rootFolder;
        }

        /// <summary>One device per folder under the root folder, read afresh on each call.</summary>
        public IList<IDeviceInfo> GetDeviceListForPelroLix(bool refresh)
        {
            var devices = new List<IDeviceInfo>();
            if (!Directory.Exists(_rootFolder))
                return devices;
            foreach (string folder in Directory.GetDirectories(_rootFolder))
            {
                devices.Add(new FolderDevice(folder));
            }
            return devices;
        }

        public IDeviceHelper GetDeviceHelper(IDeviceInfo device)
        {
            var folderDevice = device as FolderDevice;
            return folderDevice == null ? null : new FolderDeviceHelper(folderDevice);
        }
    }

    /// <summary>A device folder; it is also its own connection (the transfer target).</summary>
    public class FolderDevice : IDeviceInfo, IDeviceConnectionInfo
    {
        public FolderDevice(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; private set; }

        public string Name
        {
            get { return Path.GetFileName(Folder); }
        }

        public IDeviceInfo Parent
        {
            get { return this; }
        }
    }

    public class FolderDeviceHelper : IDeviceHelper
    {
        private readonly FolderDevice _device;

        public FolderDeviceHelper(FolderDevice device)
        {
            _device = device;
        }

        /// <summary>Copies the files into the device folder; an existing file is replaced only with FORCE or ReplaceExisting.</summary>
        public void TransferToDevice(TransferDeviceASyncParam param, TransferDeviceASyncFlag flag)
        {
            string target = _device.Folder;
            Directory.CreateDirectory(target);
            bool overwrite = (flag & (TransferDeviceASyncFlag.FORCE | TransferDeviceASyncFlag.ReplaceExisting)) != 0;
            foreach (string file in param.Files)
            {
                string destination = Path.Combine(target, Path.GetFileName(file));
                if (overwrite || !File.Exists(destination))
                    File.Copy(file, destination, overwrite);
            }
        }
    }
}
