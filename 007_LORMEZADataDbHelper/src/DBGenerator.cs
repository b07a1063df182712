using LORMEZA.Data.DbHelper.Provider;
using System.Data.Common;
using System.Data;

namespace LORMEZA.Data.DbHelper
{
    /// <summary>
    /// 生成代码套件
    /// </summary>
    public class DBGenerator
    {
        /// <summary>
        /// Built from the same configured class as DBProvider; if that class does not implement
        /// IGeneratecodeable this field is null and every method below fails on first call.
        /// </summary>
        private static IGeneratecodeable igca = ProviderFactory.IGeneratecodeableBulider();

        /// <summary>
        /// 获取数据库里所有的表名
        /// </summary>
        /// <param name="connection">数据库连接</param>
        /// <returns>表名集合</returns>
        public static string[] GetTableNames(DbConnection connection)
        {
            return igca.GetTableNames(connection);
        }

        /// <summary>
        /// 获取数据库里所有的表名
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <returns>表名集合</returns>
        public static string[] GetTableNames(string connectionString)
        {
            // The connection is disposed when the call returns, so the table names must be fully
            // read before then; nothing here opens it, that is left to the provider.
            using (DbConnection conn = DBConnection.GetDbConnection(connectionString))
            {
                return GetTableNames(conn);
            }
        }

        /// <summary>
        /// 获取数据库里所有的表名
        /// </summary>
        /// <returns>表名集合</returns>
        public static string[] GetTableNames()
        {
            using (DbConnection conn = DBConnection.GetDbConnection())
            {
                return GetTableNames(conn);
            }
        }
        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="connection">数据库连接</param>
        /// <param name="tableName">表名</param>
        /// <returns>列集合</returns>
        public static System.Data.DataColumnCollection GetColumns(DbConnection connection, string tableName)
        {
            // The returned collection belongs to a DataTable built by the provider; callers should
            // not expect it to stay tied to the connection.
            return igca.GetColumns(connection, tableName);
        }

        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="tableName">表名</param>
        /// <returns>列集合</returns>
        public static System.Data.DataColumnCollection GetColumns(string connectionString, string tableName)
        {
            // Same lifetime rule as GetTableNames: the connection is closed on return, so the
            // columns must already be loaded.
            using (DbConnection conn = DBConnection.GetDbConnection(connectionString))
            {
                return GetColumns(conn, tableName);
            }
        }

        /// <summary>
        /// 获取列信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>列集合</returns>
        public static System.Data.DataColumnCollection GetColumns(string tableName)
        {
            // Uses the default connection string read from configuration at the time of the call.
            using (DbConnection conn = DBConnection.GetDbConnection())
            {
                return GetColumns(conn, tableName);
            }
        }

        /// <summary>
        /// 建表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool CreateTable(string tableName, DbParameter[] parameters)
        {
            // Always returns false; no table is created and both arguments are ignored.
            return false;
        }
    }
}
