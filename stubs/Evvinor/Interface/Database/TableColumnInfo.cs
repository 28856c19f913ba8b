// Stand-in for the host's column description inside a DBSchema.
namespace Evvinor.Interface.Database
{
    public class TableColumnInfo
    {
        public string Name { get; set; }

        /// <summary>SQLite type name: TEXT, INTEGER, REAL or BLOB.</summary>
        public string Type { get; set; }

        public bool PrimaryKey { get; set; }
    }
}
