// Stand-in for the host's music / video library: AddItem adds the file as a row of the host's table (Music or Video).
using System.Data;
using System.IO;
using Evvinor.Interface.Database;

namespace Evvinor.Host
{
    public class MediaDB : IMediaDB
    {
        private readonly IDBManager _dbManager;
        private readonly string _tableName;

        /// <param name="tableName">SqliteDBManager.MusicTableName or SqliteDBManager.VideoTableName.</param>
        public MediaDB(IDBManager dbManager, string tableName)
        {
            _dbManager = dbManager;
            _tableName = tableName;
        }

        /// <summary>Adds (or refreshes) the file's row; the tags are not read: Title is the file name, the rest empty or 0.</summary>
        public bool AddItem(string filePath)
        {
            DataTable table = _dbManager.GetTable(_tableName);
            DataRow row = null;
            foreach (DataRow existing in table.Rows)
            {
                if (existing.RowState != DataRowState.Deleted && filePath.Equals(existing["FilePath"]))
                {
                    row = existing;
                    break;
                }
            }
            bool addRow = row == null;
            if (addRow)
                row = table.NewRow();

            row["FilePath"] = filePath;
            row["Title"] = Path.GetFileNameWithoutExtension(filePath);
            row["Artist"] = string.Empty;
            row["Album"] = string.Empty;
            row["AlbumArt"] = string.Empty;
            row["PlayLength"] = 0L;
            row["Rating"] = 0L;
            row["DRMProperty"] = 0L;
            row["IsLicenseExpired"] = bool.FalseString;

            if (addRow)
                table.Rows.Add(row);
            return _dbManager.UpdateTable(_tableName, row);
        }
    }
}
