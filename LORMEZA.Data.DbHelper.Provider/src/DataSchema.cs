/*
 * Reads schema through a DbConnection: table names come from the Tables schema collection, and
 * column definitions come from filling a DataTable with a caller-supplied query. Both methods open
 * the connection themselves and close it in finally, so it must be closed when passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace LORMEZA.Data.DbHelper.Provider
{
    public class DataSchema
    {
        /// <summary>
        /// A null restriction slot means no filter for that position. The TABLE_NAME of each row is
        /// collected in the order GetSchema returns the rows.
        /// </summary>
        public static string[] GetTableNames(DbConnection connection, params string[] RestrictionValues)
        {
            List<string> list = new List<string>();
            try
            {
                connection.Open();
                DataRowCollection rows = connection.GetSchema("Tables", RestrictionValues).Rows;
                foreach (DataRow dr in rows)
                {
                    list.Add(dr["TABLE_NAME"].ToString());
                }
            }
            catch (DataException ex)
            {
                throw ex;
            }
            finally
            {
                connection.Close();
            }
            return list.ToArray();
        }
        /// <summary>
        /// cmdText needs a {0} placeholder, which string.Format fills with tableName. The columns
        /// carry names and types even when no rows come back. The given command and adapter are
        /// always disposed, so callers must not reuse them.
        /// </summary>
        public static DataColumnCollection GetColumns(DbConnection connection, DbDataAdapter dataAdapter, DbCommand dbCommand, string tableName, string cmdText)
        {
            string SQL = string.Format(cmdText, tableName);
            DataTable dt = new DataTable();
            try
            {
                connection.Open();

                dbCommand.CommandText = SQL;
                dbCommand.Connection = connection;
                dbCommand.CommandType = CommandType.Text;
                dataAdapter.SelectCommand = dbCommand;
                dataAdapter.Fill(dt);
            }
            catch (DbException e) { throw new Exception(e.Message); }
            finally
            {
                dbCommand.Dispose();
                dataAdapter.Dispose();
                connection.Close();
            }
            return dt.Columns;
        }
    }
}
