/*
 * Supplies SQLite connections, commands, adapters, parameters and quoting symbols to the shared
 * DBProvider base, and reads table and column schema through DataSchema for IGeneratecodeable.
 */
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using LORMEZA.Data.DbHelper.Provider;
namespace LORMEZA.Data.DbHelper.SQLiteProvider
{
	public class SQLiteProvider : DBProvider, IGeneratecodeable
	{
		public override string GetParameterSeparator()
		{
			// Prefix put before parameter names in SQL text, as in @id.
			return "@";
		}
		/// <summary>
		/// Square brackets quote identifiers, so names with spaces or reserved words still parse.
		/// </summary>
		public override string GetLeftSymbol()
		{
			return "[";
		}
		public override string GetRightSymbol()
		{
			return "]";
		}
		public override DbParameter[] GetParameters(int count)
		{
			// Every slot starts null; callers must fill each one.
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
			return LORMEZA.Data.DbHelper.Provider.DataSchema.GetTableNames(connection,null,null,null,"table");
		}
		DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
		{
			// limit 0,1 returns at most one row, so the adapter gets column definitions without
			// reading the whole table.
			return LORMEZA.Data.DbHelper.Provider.DataSchema.GetColumns(connection,new SQLiteDataAdapter(), new SQLiteCommand(),tableName, "Select * FROM [{0}] limit 0,1");
		}
	}
}
