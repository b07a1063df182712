/*
 * Supplies SQLite parameter, connection, command and adapter objects to the shared DBProvider
 * base, and lets code-generation callers list tables and read a table's columns through
 * DataSchema.
 */
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using LORMEZA.Data.Helper.Provider;
namespace LORMEZA.Data.Helper.SQLiteProvider
{
	public class SQLiteProvider:DBProvider,IGeneratecodeable
	{
		#region method
		public override DbParameter[] GetParameters(int count)
		{
			// The array holds count null slots, so callers must fill each element before using it.
			return new SQLiteParameter[count];
		}
		
		public override DbParameter GetParameter()
		{
			return new SQLiteParameter();
		}
		
		public override DbConnection GetDbConnection(string connectionString)
		{
			return new SQLiteConnection(connectionString);
		}
		
		public override DbCommand GetDbCommand()
		{
			return new SQLiteCommand();
		}
		
		public override DbDataAdapter GetDbDataAdapter()
		{
			return new SQLiteDataAdapter();
		}
		
		string[] IGeneratecodeable.GetTableNames(DbConnection connection)
		{
			return DataSchema.GetTableNames(connection,null,null,null,"table");
		}
		
		DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
		{
			// The query template quotes the table name in brackets, and limit 0,1 skips no rows
			// and returns at most one, so only a small result is read.
			return DataSchema.GetColumns(connection,new GetDataAdapter(()=>{return new SQLiteDataAdapter();}), new GetDbCommand(()=>{return new SQLiteCommand();}), tableName, "Select * FROM [{0}] limit 0,1");
		}
		#endregion
	} // end SQLiteProvider class
} // end namespace
