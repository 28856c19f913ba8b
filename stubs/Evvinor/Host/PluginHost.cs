// Stand-in for the host's service set handed to a plug-in (IPlugin.PluginHost).
using System;
using System.IO;
using Evvinor.Interface.Database;
using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Util;

namespace Evvinor.Host
{
    public class PluginHost : IPluginHost
    {
        public PluginHost(IEvvinorLogger logger, IDeviceCenter deviceCenter, IDBManager coreDBManager,
            IPluginTree pluginTree, IMediaDB musicDB, IMediaDB videoDB, IPlayerControl player)
        {
            EvvinorLogger = logger;
            DeviceCenter = deviceCenter;
            CoreDBManager = coreDBManager;
            PluginTree = pluginTree;
            MusicDB = musicDB;
            VideoDB = videoDB;
            Player = player;
        }

        /// <summary>
        /// The host's services as the host builds them: the database file and the device folders
        /// (a device is a folder) under dataFolder.
        /// </summary>
        public static PluginHost Create(string dataFolder)
        {
            Directory.CreateDirectory(Path.Combine(dataFolder, "Devices"));
            SqliteDBManager dbManager = new SqliteDBManager(Path.Combine(dataFolder, "host.db"));
            // Every item this host plays lasts a fixed three minutes whatever the file holds, and
            // library rows get only the file name as title, since the stub player and media
            // database decode nothing.
            return new PluginHost(new Logger(), new DeviceCenter(Path.Combine(dataFolder, "Devices")), dbManager, new PluginTree(),
                new MediaDB(dbManager, SqliteDBManager.MusicTableName), new MediaDB(dbManager, SqliteDBManager.VideoTableName),
                new Player(TimeSpan.FromMinutes(3)));
        }

        public IEvvinorLogger EvvinorLogger { get; private set; }

        public IDeviceCenter DeviceCenter { get; private set; }

        public IDBManager CoreDBManager { get; private set; }

        public IPluginTree PluginTree { get; private set; }

        public IMediaDB MusicDB { get; private set; }

        public IMediaDB VideoDB { get; private set; }

        public IPlayerControl Player { get; private set; }
    }
}
