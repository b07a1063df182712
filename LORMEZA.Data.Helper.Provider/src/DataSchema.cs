/*
 * Reads database schema for code generation: table names come from the connection's "Tables"
 * schema collection, and column definitions come from a one-row probe query. Provider-specific
 * adapters and commands are supplied through the delegates below. Both methods open the given
 * connection themselves and close it in finally, so it must be closed when passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace LORMEZA.Data.Helper.Provider
{
    public class DataSchema
    {
        public static string[] GetTableNames(DbConnection connection,params string[] RestrictionValues)
        {
            List<string> TableNames = new List<string>();
            try
            {
                connection.Open();
                // RestrictionValues filter by catalog, owner, table name and table type in that
                // order; null entries match anything.
                DataTable dt = connection.GetSchema("Tables", RestrictionValues);
                DataRowCollection columns = dt.Rows;
                foreach (DataRow row in columns)
                {
                    TableNames.Add( row["TABLE_NAME"].ToString() );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally {
                connection.Close();
            }
            return TableNames.ToArray();   
        }
        public static DataColumnCollection GetColumns(DbConnection connection,
            GetDataAdapter getada,
            GetDbCommand getcmd,
            string tableName,
            string cmdText)
        {
            // Doubling ] keeps the name inside the bracketed identifier: with the providers'
            // template, "a]b" becomes "[a]]b]".
            string safeName = tableName == null ? null : tableName.Replace("]", "]]");
            string sql = string.Format(cmdText, safeName);
            DataTable tb = new DataTable();
            try
            {
                connection.Open();
                DbCommand cmd = getcmd();
                cmd.CommandText = sql;
                cmd.Connection = connection;
                cmd.CommandType = CommandType.Text;
                DbDataAdapter da = getada();
                da.SelectCommand = cmd;
                da.Fill(tb);
            }
            catch (DbException ex)
            {
                throw new System.Exception(ex.Message);
            }
            finally
            {
                connection.Close();
            }
            // Only the column schema matters here; the collection stays attached to the filled
            // DataTable.
            return tb.Columns;
        }
    }
    /// <summary>
    /// These factories let DataSchema create provider-specific adapters and commands without
    /// referencing any provider type.
    /// </summary>
    public delegate DbDataAdapter GetDataAdapter();
    public delegate DbCommand GetDbCommand();
    public interface IGeneratecodeable {
        string[] GetTableNames(DbConnection connection);
        DataColumnCollection GetColumns(DbConnection connection, string tableName);
    }
}
