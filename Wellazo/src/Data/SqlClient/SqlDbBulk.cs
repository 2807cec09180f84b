/*
 * Adapts SqlBulkCopy to IDbBulk for one SqlConnection. DestinationTableName passes straight
 * through to SqlBulkCopy and must be set before WriteTable sends every row of a DataTable to the
 * server.
 */
using System.Data;
using System.Data.SqlClient;

namespace Wellazo.Data.SqlClient
{
    /// <summary>
    /// 操作<see cref="SqlConnection"/> 的大批量操作对象
    /// </summary>
    public class SqlDbBulk : IDbBulk
    {

        private SqlBulkCopy bulkImplement;

        public SqlDbBulk(SqlConnection connection) {
            bulkImplement = new SqlBulkCopy(connection);
        }

        public void WriteTable(DataTable table) {
            bulkImplement.WriteToServer(table);
        }

        public string DestinationTableName {
            get {
                return bulkImplement.DestinationTableName;
            }
            set {
                bulkImplement.DestinationTableName = value;
            }
        }
    }
}
