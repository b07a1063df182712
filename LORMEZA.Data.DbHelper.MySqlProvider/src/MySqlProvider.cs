/*
 * Supplies the MySQL-specific ADO.NET objects (connections, commands, adapters and parameters) and
 * the SQL quoting tokens that the DBProvider base works with. For code generation, it lists the
 * base tables of the connected database and reads a table's columns through a query that returns
 * at most one row.
 */
using System.Data.Common;
using System.Data;
using MySql.Data.MySqlClient;

using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper.MySqlProvider
{
    public class MySqlProvider:DBProvider, IGeneratecodeable
    {
        #region IDbHelper 成员

        public override string GetParameterSeparator()
        {
            return "?";
        }

        public override string GetLeftSymbol()
        {
            // Backticks quote identifiers, so a table named order is written `order`.
            return "`";
        }

        public override string GetRightSymbol()
        {
            return "`";
        }

        public override DbParameter[] GetParameters(int count)
        {
            // The array's slots start out null and must each be filled before use.
            return new MySqlParameter[count];
        }

        public override DbParameter GetParameter()
        {
            return new MySqlParameter();
        }

        public override DbConnection GetDbConnection(string connectionString)
        {
            return new MySqlConnection(connectionString);
        }

        public override DbCommand GetDbCommand()
        {
            return new MySqlCommand();
        }

        public override DbDataAdapter GetDbDataAdapter()
        {
            return new MySqlDataAdapter();
        }

        #endregion 

        #region IGeneratecodeable 成员

        string[] IGeneratecodeable.GetTableNames(DbConnection connection)
        {
            // The restriction values go in the order catalog, schema, table and type, which keeps
            // only the current database's base tables, whatever their names.
            return DataSchema.GetTableNames(connection,
                new string[] { null, connection.Database, null, "BASE TABLE" });
        }

        DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
        {
            // The table name fills {0} inside backticks, and limit 0,1 fetches at most one row, so
            // the columns are read without scanning the whole table.
            return DataSchema.GetColumns(connection, new MySqlDataAdapter(), new MySqlCommand(), tableName, "Select * FROM `{0}` limit 0,1");
        }

        #endregion
    }
}
