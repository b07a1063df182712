/*
 * Hands out connections and the provider's parameter and quoting symbols by forwarding each call
 * to a DBProvider built from the DbProvider setting. DBConnection and DbSymbol each build their
 * own instance in a static field, so the setting is read when each class is first used.
 */
using System.Data.Common;
using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper
{
    /// <summary>
    /// 数据库连接说明类 如果连接的数据库不支持，请自行实现SWH.Data.DbHelper.Provider.DBProvider抽象类
    /// 以及SWH.Data.DbHelper.Provider.DBConnection;连接字符串在配置文件里,例如:LORMEZA.SqlClient,LORMEZA.Data.Provider.Mysql
    /// </summary>
    public class DBConnection
    {
        /// <summary>
        /// This is set by the static initializer. If ProviderFactory throws here, the class fails
        /// to initialize and calls to it throw TypeInitializationException.
        /// </summary>
        private static DBProvider dbhelp = ProviderFactory.DBProviderBuilder();
        /// <summary>
        /// 创建一条连接
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <returns>连接</returns>
        public static DbConnection GetDbConnection(string connectionString)
        {

            return dbhelp.GetDbConnection(connectionString);
        }
        /// <summary>
        /// 创建默认连接
        /// </summary>
        /// <returns>连接</returns>
        public static DbConnection GetDbConnection()
        {

            // DbInfoConfig.DbConnectString is read on every call, so a connection string set after
            // startup is used here. The DbSymbol properties below likewise ask the provider anew
            // on each read.
            return dbhelp.GetDbConnection(DbInfoConfig.DbConnectString);
        }
    }
    /// <summary>
    /// 获取当前数据库支持的符号
    /// </summary>
   public class DbSymbol
    {
        private static DBProvider dbhelp = ProviderFactory.DBProviderBuilder();
        /// <summary>
        /// 参数分隔符
        /// </summary>
        public static string ParameterSeparator
        {
            get
            {
                return dbhelp.GetParameterSeparator();
            }
        }
        /// <summary>
        /// 左符号
        /// </summary>
        public static string LeftSymbol
        {
            get
            {
                return dbhelp.GetLeftSymbol();
            }
        }
        /// <summary>
        /// 右符号
        /// </summary>
        public static string RightSymbol
        {
            get
            {
                return dbhelp.GetRightSymbol();
            }
        }
    }
}
