// Stand-in for the host's core database manager (IDBManager): tables kept in an SQLite file through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Evvinor.Interface.Database;
using Evvinor.Interface.Util;
using Microsoft.Data.Sqlite;

namespace Evvinor.Host
{
    /// <summary>
    /// Schema XML read by LoadTableSchemaFromXML (one table per file):
    /// <code>
    /// &lt;Table Name="StreamPlaylistProperty"&gt;
    ///   &lt;Column Name="PlaylistName" Type="TEXT" PrimaryKey="true"/&gt;
    ///   &lt;Column Name="ContentsType" Type="INTEGER" PrimaryKey="true"/&gt;
    ///   &lt;Column Name="PlaylistType" Type="INTEGER"/&gt;
    /// &lt;/Table&gt;
    /// </code>
    /// Type is an SQLite type name (TEXT, INTEGER, REAL, BLOB); INTEGER columns come back as Int64.
    /// PrimaryKey is optional (default false); the key's column order is the order of the
    /// PrimaryKey="true" columns in the file (DataRowCollection.Find takes the values in that order).
    ///
    /// GetTable keeps one DataTable per table name; UpdateTable writes that DataTable's added,
    /// modified and deleted rows back and accepts them. GetQueryTable runs the SQL as given into a
    /// new DataTable (a repeated column name gets a number: FilePath, FilePath1).
    /// The host's own tables Music and Video are created on open.
    /// </summary>
    public class SqliteDBManager : IDBManager
    {
        public const string MusicTableName = "Music";
        public const string VideoTableName = "Video";

        private const string MediaColumns = "FilePath TEXT PRIMARY KEY, Title TEXT, Artist TEXT, Album TEXT, AlbumArt TEXT, " +
            "PlayLength INTEGER, Rating INTEGER, DRMProperty INTEGER, IsLicenseExpired TEXT";

        private readonly SqliteConnection _connection;
        private readonly Dictionary<string, DataTable> _tables = new Dictionary<string, DataTable>();
        private readonly object _lock = new object();

        static SqliteDBManager()
        {
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        public SqliteDBManager(string databaseFilePath)
        {
            _connection = new SqliteConnection("Data Source=" + databaseFilePath);
            _connection.Open();
            Execute("CREATE TABLE IF NOT EXISTS " + MusicTableName + " (" + MediaColumns + ")");
            Execute("CREATE TABLE IF NOT EXISTS " + VideoTableName + " (" + MediaColumns + ")");
        }

        public bool LoadTableSchemaFromXML(Stream xmlStream, ref DBSchema schema)
        {
            try
            {
                XElement table = XDocument.Load(xmlStream).Root;
                if (schema == null)
                    schema = new DBSchema();
                schema.TableName = (string)table.Attribute("Name");
                schema.columns = table.Elements("Column").Select(c => new TableColumnInfo
                {
                    Name = (string)c.Attribute("Name"),
                    Type = (string)c.Attribute("Type"),
                    PrimaryKey = (bool?)c.Attribute("PrimaryKey") ?? false
                }).ToList();
                return !string.IsNullOrEmpty(schema.TableName) && schema.columns.Count > 0;
            }
            catch (Exception e)
            {
                EvvinorLogger.Log("[SqliteDBManager] LoadTableSchemaFromXML : " + e.Message);
                return false;
            }
        }

        public ExecuteResult CreateTable(DBSchema schema)
        {
            var definitions = schema.columns.Select(c => Quote(c.Name) + " " + c.Type).ToList();
            var keys = schema.columns.Where(c => c.PrimaryKey).Select(c => Quote(c.Name)).ToList();
            if (keys.Count > 0)
                definitions.Add("PRIMARY KEY (" + string.Join(", ", keys) + ")");
            try
            {
                Execute("CREATE TABLE IF NOT EXISTS " + Quote(schema.TableName) + " (" + string.Join(", ", definitions) + ")");
                return ExecuteResult.NoError;
            }
            catch (SqliteException e)
            {
                EvvinorLogger.Log("[SqliteDBManager] CreateTable : " + e.Message);
                return ExecuteResult.Error;
            }
        }

        public DataTable GetTable(string tableName)
        {
            lock (_lock)
            {
                DataTable table;
                if (!_tables.TryGetValue(tableName, out table))
                {
                    try
                    {
                        table = Query("SELECT * FROM " + Quote(tableName), tableName);
                    }
                    catch (SqliteException e)
                    {
                        EvvinorLogger.Log("[SqliteDBManager] GetTable : " + e.Message);
                        return null;
                    }
                    _tables.Add(tableName, table);
                }
                return table;
            }
        }

        public void SetPrimaryKey(DataTable table, DBSchema schema)
        {
            table.PrimaryKey = schema.columns.Where(c => c.PrimaryKey).Select(c => table.Columns[c.Name]).ToArray();
        }

        public bool UpdateTable(string tableName)
        {
            DataTable table;
            lock (_lock)
            {
                if (!_tables.TryGetValue(tableName, out table))
                    return false;
            }
            return WriteRows(tableName, table.Rows.Cast<DataRow>()
                .Where(r => r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified || r.RowState == DataRowState.Deleted)
                .ToList());
        }

        public bool UpdateTable(string tableName, DataRow row)
        {
            return WriteRows(tableName, new List<DataRow> { row });
        }

        public DataTable GetQueryTable(string sql, string resultTableName)
        {
            try
            {
                return Query(sql, resultTableName);
            }
            catch (SqliteException e)
            {
                EvvinorLogger.Log("[SqliteDBManager] GetQueryTable : " + e.Message);
                return null;
            }
        }

        #region SQLite

        private void Execute(string sql)
        {
            lock (_lock)
            {
                using (SqliteCommand command = _connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        private DataTable Query(string sql, string resultTableName)
        {
            lock (_lock)
            {
                var table = new DataTable(resultTableName);
                using (SqliteCommand command = _connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i);
                            string uniqueName = name;
                            for (int n = 1; table.Columns.Contains(uniqueName); n++)
                                uniqueName = name + n;
                            table.Columns.Add(uniqueName, ClrType(reader.GetDataTypeName(i)));
                        }
                        var values = new object[reader.FieldCount];
                        while (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                                values[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                            table.Rows.Add(values);
                        }
                    }
                }
                table.AcceptChanges();
                return table;
            }
        }

        /// <summary>INSERT for an added row, UPDATE / DELETE matched on the original key values for a modified / deleted row; then the rows are accepted.</summary>
        private bool WriteRows(string tableName, List<DataRow> rows)
        {
            lock (_lock)
            {
                using (SqliteTransaction transaction = _connection.BeginTransaction())
                {
                    try
                    {
                        foreach (DataRow row in rows)
                        {
                            if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified || row.RowState == DataRowState.Deleted)
                                WriteRow(tableName, row, transaction);
                        }
                        transaction.Commit();
                    }
                    catch (SqliteException e)
                    {
                        EvvinorLogger.Log("[SqliteDBManager] UpdateTable(" + tableName + ") : " + e.Message);
                        transaction.Rollback();
                        return false;
                    }
                }
                foreach (DataRow row in rows)
                {
                    if (row.RowState != DataRowState.Detached)
                        row.AcceptChanges();
                }
                return true;
            }
        }

        private void WriteRow(string tableName, DataRow row, SqliteTransaction transaction)
        {
            DataTable table = row.Table;
            DataColumn[] columns = table.Columns.Cast<DataColumn>().ToArray();
            DataColumn[] keys = table.PrimaryKey.Length > 0 ? table.PrimaryKey : columns;

            using (SqliteCommand command = _connection.CreateCommand())
            {
                command.Transaction = transaction;
                string where = string.Join(" AND ", keys.Select((c, i) => Quote(c.ColumnName) + " IS @k" + i));
                if (row.RowState == DataRowState.Added)
                {
                    command.CommandText = "INSERT INTO " + Quote(tableName) + " (" + string.Join(", ", columns.Select(c => Quote(c.ColumnName))) +
                        ") VALUES (" + string.Join(", ", columns.Select((c, i) => "@v" + i)) + ")";
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    command.CommandText = "UPDATE " + Quote(tableName) + " SET " +
                        string.Join(", ", columns.Select((c, i) => Quote(c.ColumnName) + " = @v" + i)) + " WHERE " + where;
                }
                else
                {
                    command.CommandText = "DELETE FROM " + Quote(tableName) + " WHERE " + where;
                }

                if (row.RowState != DataRowState.Deleted)
                {
                    for (int i = 0; i < columns.Length; i++)
                        command.Parameters.AddWithValue("@v" + i, row[columns[i]]);
                }
                if (row.RowState != DataRowState.Added)
                {
                    for (int i = 0; i < keys.Length; i++)
                        command.Parameters.AddWithValue("@k" + i, row[keys[i], DataRowVersion.Original]);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The column type for an SQLite declared type, by SQLite's affinity rules.</summary>
        private static Type ClrType(string declaredType)
        {
            string type = (declaredType ?? string.Empty).ToUpperInvariant();
            if (type.Contains("INT"))
                return typeof(long);
            if (type.Contains("CHAR") || type.Contains("CLOB") || type.Contains("TEXT"))
                return typeof(string);
            if (type.Contains("REAL") || type.Contains("FLOA") || type.Contains("DOUB"))
                return typeof(double);
            if (type.Contains("BLOB"))
                return typeof(byte[]);
            return typeof(object);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
