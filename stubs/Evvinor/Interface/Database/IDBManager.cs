// Stand-in for the host's core database manager (IPluginHost.CoreDBManager).
using System.Data;
using System.IO;

namespace Evvinor.Interface.Database
{
    public interface IDBManager
    {
        bool LoadTableSchemaFromXML(Stream xmlStream, ref DBSchema schema);

        ExecuteResult CreateTable(DBSchema schema);

        DataTable GetTable(string tableName);

        void SetPrimaryKey(DataTable table, DBSchema schema);

        bool UpdateTable(string tableName);

        bool UpdateTable(string tableName, DataRow row);

        DataTable GetQueryTable(string sql, string resultTableName);
    }
}
