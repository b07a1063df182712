/*
 * Supplies OLE DB parameters, connections, commands and adapters to the shared DBProvider logic,
 * and lists Access tables and columns through DataSchema for IGeneratecodeable.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace LORMEZA.Data.Helper.Provider
{
    public class AccessProvider : DBProvider , IGeneratecodeable
    {
        public override DbParameter GetParameter()
        {
            return new OleDbParameter();
        }

        public override DbParameter[] GetParameters(int count)
        {
            // Allocates count null slots; callers fill each one, for instance with GetParameter.
            return new OleDbParameter[count];
        }

        public override DbConnection GetDbConnection(string connectionString)
        {
            return new OleDbConnection(connectionString);
        }

        public override DbCommand GetDbCommand()
        {
            return new OleDbCommand();
        }

        public override DbDataAdapter GetDbDataAdapter()
        {
            return new OleDbDataAdapter();
        }

        string[] IGeneratecodeable.GetTableNames(DbConnection connection)
        {
            // "TABLE" as the fourth restriction, the OLE DB table type, keeps user tables and
            // leaves out views and system tables.
            return DataSchema.GetTableNames(connection, new string[] { null, null, null, "TABLE" } );
        }
        /// <summary>
        /// Public, so this implements the interface member implicitly and is also callable on
        /// AccessProvider directly; TOP 1 fetches at most one row, since only the column shapes are
        /// needed.
        /// </summary>
        public DataColumnCollection GetColumns(DbConnection connection, string tableName)
        {
            return DataSchema.GetColumns(connection,
                () => { return new OleDbDataAdapter(); },
                () => { return new OleDbCommand(); },
                tableName,
                "Select TOP 1 * FROM [{0}]"
                );
        }
    }
}
