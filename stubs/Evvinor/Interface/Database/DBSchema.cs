// Stand-in for the host's table schema (read from a schema XML by IDBManager.LoadTableSchemaFromXML).
using System.Collections.Generic;

namespace Evvinor.Interface.Database
{
    public class DBSchema
    {
        public string TableName { get; set; }

        public List<TableColumnInfo> columns = new List<TableColumnInfo>();
    }
}
