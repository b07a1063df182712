/*
 * Supplies SqlClient parameters, connections, commands and adapters to DBProvider, and lists SQL
 * Server tables and columns through DataSchema as an explicit IGeneratecodeable implementation.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace LORMEZA.Data.Helper.Provider
{
    public class SqlServerProvider : DBProvider , IGeneratecodeable
    {
        public override DbParameter GetParameter()
        {
            return new SqlParameter();
        }

        public override DbParameter[] GetParameters(int count)
        {
            // Returns count null slots; each parameter must be created separately.
            return new SqlParameter[count];
        }

        public override DbConnection GetDbConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        public override DbCommand GetDbCommand()
        {
            return new SqlCommand();
        }

        public override DbDataAdapter GetDbDataAdapter()
        {
            return new SqlDataAdapter();
        }
        string[] IGeneratecodeable.GetTableNames(DbConnection connection)
        {
            // "BASE TABLE" restricts the schema query to user tables, excluding views.
            return DataSchema.GetTableNames(connection, new string[] { null, null, null, "BASE TABLE" });
        }

        DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
        {
            // Both interface members are explicit, so they are reachable only through an
            // IGeneratecodeable reference; the TOP 1 probe fetches at most one row.
            return DataSchema.GetColumns(connection,
                () => { return new SqlDataAdapter(); },
                () => { return new SqlCommand(); },
                tableName,
                "Select TOP 1 * FROM [{0}]");
        }
    }
}
