/*
 * MySQL-specific provider: the factory overrides hand out MySqlClient connections, commands,
 * adapters and parameters, while the explicit code-generation members pass MySQL schema
 * restrictions and a query template to DataSchema to list tables and read columns.
 */
using System.Data;
using LORMEZA.Data.Helper.Provider;
using MySql.Data.MySqlClient;
using System.Data.Common;


namespace LORMEZA.Data.Helper.MySqlProvider
{
	public class MySqlProvider:DBProvider,IGeneratecodeable
	{

		#region DBProvider 成员

        public string GetParameterSeparator()
        {
            // A plain public method, not an override, returning the placeholder text "?".
            return "?";
        }

        public override DbParameter[] GetParameters(int count)
        {
            // Every slot of the returned array starts null, so callers must fill each one, for
            // example with GetParameter.
            return new MySqlParameter[count];
        }

        public override System.Data.Common.DbParameter GetParameter()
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

		string[] IGeneratecodeable.GetTableNames(System.Data.Common.DbConnection connection)
		{			
			// Leaves the first and third restriction slots null and fills the others with the
			// connection's current database and "BASE TABLE".
			return DataSchema.GetTableNames(connection, new string[] { null, connection.Database, null, "BASE TABLE" });
		}

		DataColumnCollection IGeneratecodeable.GetColumns(System.Data.Common.DbConnection connection, string tableName)
		{
			// The template quotes the table name in backticks and uses "limit 0,1", so at most one
			// row is requested.
			return DataSchema.GetColumns(connection, () => new MySqlDataAdapter(), () => new MySqlCommand(), tableName, "Select * FROM `{0}` limit 0,1");
		}

		#endregion
	}
}
