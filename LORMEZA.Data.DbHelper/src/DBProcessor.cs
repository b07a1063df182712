/*
 * Runs SQL statements and stored procedures through the configured DBProvider, returning affected
 * row counts, readers, single values or DataSets. Each operation has overloads that take a
 * connection string, an existing DbConnection or DbTransaction, or none of these. Those with none
 * use the provider's ConnectionStringLocalTransaction, which the static constructor fills once
 * from DbInfoConfig.DbConnectString. Every method forwards straight to the provider, so opening,
 * closing, command building and parameter handling all happen there. Single-statement overloads
 * that take no CommandType send CommandType.Text.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper
{
    /// <summary>
    /// 数据库访问静态类
    /// </summary>
    public class DBProcessor
    {
        /// <summary>
        /// One provider instance is shared by every method here. Its
        /// ConnectionStringLocalTransaction holds the default connection string.
        /// </summary>
        private static DBProvider dbhelp;

        /// <summary>
        /// This runs once before DBProcessor is first used. Because the default string is copied
        /// here, setting DbInfoConfig.DbConnectString later does not reach the overloads that omit
        /// a connection string, while DBConnection.GetDbConnection() reads the setting anew on each
        /// call.
        /// </summary>
        static DBProcessor()
        {
            dbhelp = ProviderFactory.DBProviderBuilder();

            dbhelp.ConnectionStringLocalTransaction =DbInfoConfig.DbConnectString;
        }
        #region ExecuteNonQuery
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

           
                // The caller's connection string is passed as given. The provider's default string
                // is neither read nor changed.
                return dbhelp.ExecuteNonQuery(connectionString, cmdType, cmdText, commandParameters);
            
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

            // This uses the default string copied at startup. cmdType decides whether cmdText is
            // run as SQL text or as a stored procedure name.
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行Sql语句，返回影响的记录数
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(string cmdText, params DbParameter[] commandParameters)
        {

            // ExecuteNonQuery(sql) with no parameters binds to the single-string overload below,
            // not to this one, because C# prefers a method in its normal form over expanding
            // params.
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);

        }

        /// <summary>
        /// 执行Sql语句，返回影响的记录数
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(string cmdText)
        {

            // Null is passed as the parameter array, so the provider gets null here where the
            // params overload above would pass an empty array.
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);

        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="conn"> 数据库连接</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            
            // Runs on the caller's connection. DBProcessor does not dispose it and leaves opening
            // and closing to the provider.
            return dbhelp.ExecuteNonQuery(connection, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="trans">一个可用的连接事务</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            
            // Runs through the caller's transaction. Nothing here commits or rolls it back, so
            // that stays with the caller.
            return dbhelp.ExecuteNonQuery(trans, cmdType, cmdText, commandParameters);
        }
        /// <summary>
        /// 执行多条SQL语句，实现SqlHelper事务
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        ///<param name="SQLStringList">多条SQL语句</param> 
        public static void ExecuteDbTran(string connectionString, List<string> SQLStringList)
        {
           
                 // The whole list goes to the provider in one call. Nothing is returned, so no
                 // per-statement row counts reach the caller.
                 dbhelp.ExecuteDbTran(connectionString, SQLStringList);
            
        }
        /// <summary>
        /// 执行多条SQL语句，实现SqlHelper事务
        /// </summary>
        ///<param name="SQLStringList">多条SQL语句</param> 
        public static void ExecuteDbTran( List<string> SQLStringList)
        {
         
                // Same as the overload above, but on the default connection string copied in the
                // static constructor.
                dbhelp.ExecuteDbTran(dbhelp.ConnectionStringLocalTransaction, SQLStringList);
            
        }
        #endregion

        #region ExecuteReader

        /// <summary>
        /// 执行SQL语句，返回DataReader对象
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DbDateReader对象 如: SqlDataReader对象</returns>
        public static DbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
           
             // The reader is returned as the provider made it and no reference is kept here, so
             // disposing it is up to the caller.
             return    dbhelp.ExecuteReader(connectionString, cmdType, cmdText, commandParameters);
            
        }

        /// <summary>
        /// 执行SQL语句，返回DataReader对象
        /// </summary>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DbDateReader对象 如: SqlDataReader对象</returns>
        public static DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
           
            // Uses the default connection string together with the caller's command type.
            return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction , cmdType, cmdText, commandParameters);
            
        }

        /// <summary>
        /// 执行Sql语句，返回DataReader对象
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DbDateReader对象 如: SqlDataReader对象</returns>
        public static DbDataReader ExecuteReader(string cmdText, params DbParameter[] commandParameters)
        {

                return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);

        }


        /// <summary>
        /// 执行Sql语句，返回DataReader对象
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <returns>DbDateReader对象 如: SqlDataReader对象</returns>
        public static DbDataReader ExecuteReader(string cmdText)
        {
        
                // A null parameter list is passed on the default string, mirroring the text-only
                // ExecuteNonQuery.
                return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
            
        }

        /// <summary>
        /// 执行SQL语句，返回DataReader对象
        /// </summary>
        /// <param name="connection">一个可用的数据库连接</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DbDateReader对象 如: SqlDataReader对象</returns>
        public static DbDataReader ExecuteReader(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
           
            // The caller's connection backs this reader, so it has to stay open for as long as the
            // reader is being read.
            return dbhelp.ExecuteReader(connection, cmdType, cmdText, commandParameters);
            
        }


        #endregion

        #region ExecuteScalar
        /// <summary>
        /// 执行SQL语句，返回单一值
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>单一值</returns>
        public static  Jobject ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

          
             // The provider's result is returned unchanged, typed as Jobject.
             return dbhelp.ExecuteScalar(connectionString, cmdType, cmdText, commandParameters);
        
        }

        /// <summary>
        /// 执行SQL语句，返回单一值
        /// </summary>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>单一值</returns>
        public static  Jobject ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

          
               // Uses the default connection string with the caller's command type and parameters.
               return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
           
        }

        /// <summary>
        /// 执行Sql语句，返回单一值
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <returns>单一值</returns>
        public static  Jobject ExecuteScalar(string cmdText, params DbParameter[] commandParameters)
        {

                // As with ExecuteNonQuery, a call with only a SQL string binds to the overload
                // below, not to this params form.
                return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
          
        }

        /// <summary>
        /// 执行Sql语句，返回单一值
        /// </summary>
        /// <param name="cmdText">Sql命令语句</param>
        /// <returns>单一值</returns>
        public static  Jobject ExecuteScalar(string cmdText)
        {
                // The text runs with a null parameter list on the default connection string.
                return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
            
        }

        /// <summary>
        /// 执行SQL语句，返回单一值
        /// </summary>
        /// <param name="connection">数据库连接</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>单一值</returns>
        public static  Jobject ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

                 // Uses the caller's connection, which DBProcessor does not dispose.
                 return dbhelp.ExecuteScalar(connection, cmdType, cmdText, commandParameters);
            
        }
        #endregion


        #region ExecuteDataSet

        /// <summary>
        /// 执行SQL语句，返回DataSet对象
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

            // The DataSet is built by the provider from the given connection string. Nothing is
            // cached here.
            return dbhelp.ExecuteDataSet(connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行SQL语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdType">命令类型(存储过程,文本等等)</param>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {

            // Uses the default string copied at startup with the caller's command type.
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行Sql语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText)
        {

            // Unlike the other DataSet overloads without parameters, this one keeps the caller's
            // CommandType, so a procedure name can run with no parameters.
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, null);
        }
        /// <summary>
        /// 执行Sql语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(string connectionString, string cmdText)
        {
            // Any call with two string arguments binds here, so the first string is read as a
            // connection string, not as SQL.
            return dbhelp.ExecuteDataSet(connectionString, CommandType.Text, cmdText, null);
        }
        /// <summary>
        /// 执行Sql语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(string cmdText)
        {
            // Runs text on the default string with a null parameter list.
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
        }
        /// <summary>
        /// 执行Sql语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(string connectionString, string cmdText, DbParameter[] parameters)
        {
            // parameters is a plain array here, not params, so callers pass an array or null.
            return dbhelp.ExecuteDataSet(connectionString, CommandType.Text, cmdText, parameters);
        }
        /// <summary>
        /// 执行Sql语句，返回DataSet对象
        /// </summary>
        /// <param name="cmdText">存储过程名称或者Sql命令语句</param>
        /// <returns>DataSet对象</returns>
        public static DataSet ExecuteDataSet(string cmdText, DbParameter[] parameters)
        {

            // A call with a bare null as the second argument fits both this and the (string,
            // string) overload and is ambiguous to the compiler, so a cast to DbParameter[] is
            // needed.
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, parameters); 

        }
        #endregion
    }
}
