/*
 * Supplies the SQL Server flavour of the provider. Each factory override returns a SqlClient
 * object, parameter names take the @ prefix, identifiers are quoted with square brackets, and the
 * schema lookups go through DataSchema.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace LORMEZA.Data.DbHelper.Provider
{

    public class SqlServerProvider : DBProvider, IGeneratecodeable
    {
        public override string GetParameterSeparator()
        {
            return "@";
        }

        public override string GetLeftSymbol()
        {
            return "[";
        }

        public override string GetRightSymbol()
        {
            return "]";
        }

        public override DbParameter GetParameter()
        {
            return new SqlParameter();
        }

        public override DbParameter[] GetParameters(int count)
        {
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
            // SQL Server reports ordinary tables with the type "BASE TABLE", so this restriction
            // lists only those and leaves views out.
            return DataSchema.GetTableNames(connection, new string[] { null, null, null, "BASE TABLE" });
        }

        DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
        {
            // Doubling "]" keeps the name inside the brackets, so a]b becomes [a]]b]. TOP 1 limits
            // the read to one row, since only the column schema is used.
            string safeName = tableName == null ? null : tableName.Replace("]", "]]");
            return DataSchema.GetColumns(connection, new SqlDataAdapter(), new SqlCommand(), safeName, "Select TOP 1 * FROM [{0}]");
        }
    }

}
