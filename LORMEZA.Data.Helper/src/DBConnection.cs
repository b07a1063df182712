/*
 * Hands out DbConnection objects from the provider that ProviderFactory loads from the configured
 * provider string, using either a given connection string or the one configured in DbInfoConfig.
 */
using System.Data.Common;
using LORMEZA.Data.Helper .Provider ;

namespace LORMEZA.Data.Helper
{
    /// <summary>
    /// 提供一个用于获取DbConnection的共享方法
    /// </summary>
    public class DBConnection
    {
        /// <summary>
        /// Built once, on first use of this class, and shared by every call.
        /// </summary>
        static DBProvider dbhelp = ProviderFactory .DBProviderBuilder();

        /// <summary>
        /// 根据连接字符串创建一个DbConnection对象
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <returns></returns>
        public static DbConnection GetDbConnection(string connectionString)
        {
            return dbhelp .GetDbConnection (connectionString);
        }

        /// <summary>
        /// 获得当前配署置的连接字创建DbConnection实例对象
        /// </summary>
        /// <returns>DbConnection实例对象</returns>
        public static DbConnection GetDbConnection()
        {
            // DbInfoConfig.DbConnectString is read on each call, so a changed configured string
            // takes effect at the next call.
            return dbhelp.GetDbConnection(DbInfoConfig.DbConnectString);
        }
    }
}
