using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using LORMEZA.Config;
using LORMEZA.Data.Helper.Provider;
using Jobject = LORMEZA.Data.DbHelper.Provider.Jobject;

namespace LORMEZA.Data.Helper
{
    /// <summary>
    /// This is for configration database config.
    /// </summary>
    public class DbInfoConfig : BaseConfig<DbInfo>
    {
        #region Undefined Static Properties

        /// <summary>
        /// 数据库使用的Provider 格式:类名,程序集名
        /// <example>例如：LORMEZA.Data.Helper.Provider.MSSqlServerDBProvider,LORMEZA.Data.Provider.MSSqlServer</example>
        /// </summary>
        /// <value>The DBProvider.</value>
        public static string DbProvider
        {
            get
            {
                // Changing this after ClassName or AssemblyPath has been read has no effect on
                // which provider is created.
                return Info.DbProvider;
            }
            set
            {
                Info.DbProvider = value;
            }
        }

        /// <summary>
        /// 数据库的连接字符串
        /// </summary>
        /// <value>The Connection string.</value>
        public static string DbConnectString
        {
            get
            {
                return Info.DbConnectString;
            }
            set
            {
                // Setting this after DBProcessor is first used does not change the connection
                // string DBProcessor uses by default. DBConnection.GetDbConnection() reads this
                // value on each call, so it does see the change.
                Info.DbConnectString = value;
            }
        }
        #endregion

        #region Configration Static Properties
        /// <summary>
        /// Empty means "not yet read from DbProvider". The properties below fill these fields
        /// lazily.
        /// </summary>
        static string assemblypath = string.Empty;
        static string classname = string.Empty;

        /// <summary>
        /// 用于连接不同数据库的Provider类名
        /// </summary>
        public static string ClassName
        {
            get
            {
                if (classname.Equals(string.Empty))
                {
                    // The split result is cached, so later changes to DbProvider do not change
                    // ClassName. An empty first part is never cached and is split again on every
                    // read. A null DbProvider throws here.
                    classname = DbProvider.Split(',')[0];
                }
                return classname;
            }
        }
        /// <summary>
        /// 用于连接不同数据库的Provider程序集
        /// </summary>
        public static string AssemblyPath
        {
            get
            {
                if (assemblypath.Equals(string.Empty))
                {
                    // The value must be "class,assembly". Without a comma, index 1 does not exist
                    // and this throws IndexOutOfRangeException. Like ClassName, the first
                    // non-empty result is kept for the process lifetime.
                    assemblypath = DbProvider.Split(',')[1];
                }
                return assemblypath;
            }
        }
        #endregion
    }

    /// <summary>
    /// 通用的增删改查方法共享类
    /// </summary>
    public class DBProcessor
    {
        /// <summary>
        /// Holds the single provider instance shared by all static methods of this class. It is
        /// separate from the instances held by DBParameter and DBConnection.
        /// </summary>
        static DBProvider dbhelp;
        static DBProcessor()
        {
            dbhelp = ProviderFactory.DBProviderBuilder();
            // The default connection string is copied here once, when the type is initialised.
            // Every overload below without a connection or connection string argument uses this
            // copy. If provider creation returned null, this line throws, and DBProcessor stays
            // unusable for the process.
            dbhelp.ConnectionStringLocalTransaction = DbInfoConfig.DbConnectString;
        }
        #region ExecuteNonQuery
        /// <summary>
        ///  用连接字符串执行指定SQL语句并返回一个数字值,类型,SQL语句字符串,一个可选参数的DbParameter实例数组.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteNonQuery(connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        ///  用连接字符串执行指定SQL语句并返回一个数字值.,类型,SQL语句字符串,一个可选参数的DbParameter实例数组.
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 用已存在的连接好的连接对象执行指定SQL语句并返回一个数字值.
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        /// <summary>
        /// 用已存在的连接好的连接对象执行指定SQL语句并返回一个数字值.
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string cmdText)
        {
            // Passes null rather than an empty array for the parameters, so the provider must
            // accept a null parameter list.
            return dbhelp.ExecuteNonQuery(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// Runs on a connection the caller owns. The caller keeps responsibility for opening and
        /// disposing it.
        /// </summary>
        public static int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteNonQuery(connection, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// The command runs inside the caller's transaction. Commit or rollback stays with the
        /// caller.
        /// </summary>
        public static int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteNonQuery(trans, cmdType, cmdText, commandParameters);
        }
        #endregion

        #region ExecuteTransaction
        /// <summary>
        /// 使用本地默认事务如:(ConnectionStringLocalTransaction)执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="connectionString">使用的连接字符串</param>
        /// <param name="SQLStringList">SQL语句集合 如:"insert into tablename values(@param1....),"</param>
        public static void ExecuteDbTran(string connectionString, List<string> SQLStringList)
        {
            // All statements in the list run as one transaction on the given connection string.
            // The statements are plain text with no parameter values.
            dbhelp.ExecuteDbTran(connectionString, SQLStringList);
        }

        /// <summary>
        /// 使用本地默认事务如:(ConnectionStringLocalTransaction)执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">SQL语句集合</param>
        public static void ExecuteDbTran(List<string> SQLStringList)
        {
            dbhelp.ExecuteDbTran(dbhelp.ConnectionStringLocalTransaction, SQLStringList);
        }
        #endregion

        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static DbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The caller must dispose the returned reader.
            return dbhelp.ExecuteReader(connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <param name="cmdType">Type of the command.</param>
        /// <param name="cmdText">The command text.</param>
        /// <param name="commandParameters">The command parameters.</param>
        /// <returns></returns>
        public static DbDataReader ExecuteReader(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <param name="commandParameters">The command parameters.</param>
        /// <returns></returns>
        public static DbDataReader ExecuteReader(string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the reader.
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <returns></returns>
        public static DbDataReader ExecuteReader(string cmdText)
        {
            // Parameters are passed as null, as in the other single-argument overloads.
            return dbhelp.ExecuteReader(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
        }

        #region ExecuteScalar
        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static Jobject ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteScalar(connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="cmdType">Type of the command.</param>
        /// <param name="cmdText">The command text.</param>
        /// <param name="commandParameters">The command parameters.</param>
        /// <returns></returns>
        public static Jobject ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the scalar.
        /// <para>具体类型由SWH.Data.Provider</para>
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <param name="commandParameters">The command parameters.</param>
        /// <returns></returns>
        public static Jobject ExecuteScalar(string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <returns></returns>
        public static Jobject ExecuteScalar(string cmdText)
        {
            // The result type comes from the provider implementation.
            return dbhelp.ExecuteScalar(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// Executes the scalar.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static Jobject ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            // The connection stays owned by the caller.
            return dbhelp.ExecuteScalar(connection, cmdType, cmdText, commandParameters);
        }
        #endregion



        /// <summary>
        /// Executes the data set.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteDataSet(connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the data set.
        /// <para>with ConnectionString</para>
        /// </summary>
        /// <param name="cmdType">Type of the command.</param>
        /// <param name="cmdText">The command text.</param>
        /// <param name="commandParameters">The command parameters.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// Executes the data set.
        /// <para>with ConnectionString</para>
        /// </summary>
        /// <param name="cmdType">Type of the command.</param>
        /// <param name="cmdText">The command text.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText)
        {
            // A call with only a command type and text binds here rather than to the params
            // overload, and passes null parameters.
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, cmdType, cmdText, null);
        }

        /// <summary>
        /// Executes the data set.
        /// <para>with Connection</para>
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="cmdText">The command text.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string connectionString, string cmdText)
        {
            // With two strings the first is taken as the connection string and the command is
            // always plain text. To pass command text with parameters, use the overload taking a
            // DbParameter array.
            return dbhelp.ExecuteDataSet(connectionString, CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// Executes the data set.
        /// <para>with ConnectionString CommandType.Text</para>
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText)
        {
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, null);
        }

        /// <summary>
        /// Executes the data set.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="cmdText">The command text.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string connectionString, string cmdText, DbParameter[] parameters)
        {
            // This overload is not params, so an explicit array (or null) must be passed.
            return dbhelp.ExecuteDataSet(connectionString, CommandType.Text, cmdText, parameters);
        }

        /// <summary>
        /// Executes the data set.
        /// <para>with CommandType.Text</para>
        /// </summary>
        /// <param name="cmdText">The command text.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static DataSet ExecuteDataSet(string cmdText, DbParameter[] parameters)
        {
            return dbhelp.ExecuteDataSet(dbhelp.ConnectionStringLocalTransaction, CommandType.Text, cmdText, parameters);
        }
    }

    /// <summary>
    /// 通用的参数管理方法共享类
    /// </summary>
    public class DBParameter
    {
        /// <summary>
        /// Parameters come from the same configured provider type as DBProcessor, so they match the
        /// commands it runs. This is still a separate instance.
        /// </summary>
        static DBProvider dbhelp = ProviderFactory.DBProviderBuilder();
        /// <summary>
        /// 创建DbParameter实例,
        /// <para>(参数名, DbParameter.Value)</para>
        /// <para>.Size大小,</para>
        /// </summary>
        /// <param name="pname">Name of the p.</param>
        /// <param name="dtype">The Db type.</param>
        /// <param name="size">The size.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, int size, object value)
        {
            return dbhelp.GetDbParameter(pname, dtype, size, value);
        }

        /// <summary>
        /// Gets the db parameter.
        /// <para>(参数名, DbParameter.Size大小)</para>
        /// </summary>
        /// <param name="pname">Name of the p.</param>
        /// <param name="dtype">The Db type.</param>
        /// <param name="size">The size.</param>
        /// <returns></returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, int size)
        {
            return dbhelp.GetDbParameter(pname, dtype, size);
        }

        /// <summary>
        /// Gets the db parameter.
        /// <para>(参数名, DbParameter.Value)</para>
        /// </summary>
        /// <param name="pname">Name of the p.</param>
        /// <param name="dtype">The Db type.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, object value)
        {
            return dbhelp.GetDbParameter(pname, dtype, value);
        }

        /// <summary>
        /// Gets the db parameter.
        /// <para>(参数名, DbParameter.Type参数类型,)</para>
        /// </summary>
        /// <param name="pname">Name of the p.</param>
        /// <param name="dtype">The Db type.</param>
        /// <returns></returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype)
        {
            return dbhelp.GetDbParameter(pname, dtype);
        }

        /// <summary>
        /// Gets the db parameters.
        /// <para>param count</para>
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public static DbParameter[] GetDbParameters(int count)
        {
           // Returns an array of count parameters, as created by the provider.
           return dbhelp.GetParameters(count);
        }

        /// <summary>
        /// Gets the db parameter.
        /// </summary>
        /// <returns></returns>
        public static DbParameter GetDbParameter()
        {
            return dbhelp.GetParameter();
        }
    }
}
