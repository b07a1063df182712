/*
 * Provider-neutral ADO.NET helper: subclasses supply parameter, connection, command and adapter
 * objects through the abstract factory methods, and the concrete methods build parameters and run
 * non-query, reader, scalar, dataset and multi-statement transactional calls on top of them. Most
 * execute methods route through PrepareCommand, which opens the connection if needed and binds
 * text, type, transaction and parameters, and they clear the command's parameter list after
 * running. Overloads taking a connection string create and dispose their own connection. Overloads
 * taking an existing connection or transaction open it if closed and leave it open. ExecuteReader
 * is the exception: in both forms its connection closes when the returned reader is closed.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Jobject = LORMEZA.Data.DbHelper.Provider.Jobject;
namespace LORMEZA.Data.Helper.Provider
{
    /// <summary>
    /// Subclasses must implement all five factory methods; the shared methods below never name a
    /// concrete provider type.
    /// </summary>
    public abstract class DBProvider
    {
        private string connectionstringlocaltransaction;
        /// <summary> 
        /// 创建sql参数 
        /// </summary> 
        /// <param name="count">参数的个数</param> 
        /// <returns>返回创建好的sql参数</returns> 
        public abstract DbParameter[] GetParameters( int count   );
        /// <summary> 
        /// 获取一个参数 
        /// </summary> 
        /// <returns>返回一个参数</returns> 
        public abstract DbParameter GetParameter();
        /// <summary>   
        /// 创建sqlconnection连接 
        /// </summary>   
        /// <param name="connectionString">连接字符串</param>   
        /// <returns>返回创建好的sqlconnection连接</returns> 
        public abstract DbConnection GetDbConnection(string connectionString);
        /// <summary> 
        /// 获取一个DbCommand对象 
        /// </summary> 
        /// <returns>返回创建好的DbCommand</returns> 
        public abstract DbCommand GetDbCommand();
        /// <summary> 
        /// 创建一个DbDataAdapter对象 
        /// </summary> 
        /// <returns>返回创建好的DbDataAdapter对象</returns> 
        public abstract DbDataAdapter GetDbDataAdapter();
        /// <summary>
        /// 全局事务连接字符串。
        /// </summary>
        public string ConnectionStringLocalTransaction
        {
            get { return connectionstringlocaltransaction; }
            set { connectionstringlocaltransaction = value; }
        }
        /// <summary> 
        /// 创建一个DbParameter对象 针对OleDB,SqlDB和OdbcDB都适用，不过就是传入的DbParameter不同而已。 
        /// </summary> 
        /// <param name="pname">参数名</param> 
        /// <param name="dtype">参数类型</param> 
        /// <param name="size">参数大小</param> 
        /// <param name="value">参数值</param> 
        /// <returns>返回创建好的DbParameter对象</returns> 
        public DbParameter GetDbParameter(string pname , DbType dtype , int size , object value)
        {
            // Each overload starts from the subclass's parameter type, so the result is an
            // SqlParameter or OleDbParameter depending on the provider; setting DbType maps onto
            // that provider's own type.
            DbParameter dbpr = GetParameter();
            dbpr.ParameterName = pname;
            dbpr.DbType = dtype;
            // Size caps variable-length values, e.g. 50 for an nvarchar(50) column; overloads
            // without a size leave the provider default.
            dbpr.Size = size;
            dbpr.Value = value;
            return dbpr;
        }
        /// <summary> 
        /// 创建一个DbParameter对象 针对OleDB,SqlDB和OdbcDB都适用，不过就是传入的DbParameter不同而已。 
        /// </summary> 
        /// <param name="pname">参数名</param> 
        /// <param name="dtype">参数类型</param> 
        /// <param name="size">参数大小</param> 
        /// <returns>返回创建好的DbParameter对象</returns> 
        public DbParameter GetDbParameter(string pname , DbType dtype , int size)
        {
            // No Value is set, so it stays at the parameter's default until the caller assigns
            // one.
            DbParameter dbpr = GetParameter();
            dbpr.ParameterName = pname;
            dbpr.DbType = dtype;
            dbpr.Size = size;
            return dbpr;
        }
        /// <summary> 
        /// 创建一个DbParameter对象 针对OleDB,SqlDB和OdbcDB都适用，不过就是传入的DbParameter不同而已。 
        /// </summary> 
        /// <param name="pname">参数名</param> 
        /// <param name="dtype">参数类型</param> 
        /// <param name="value">参数值</param> 
        /// <returns>返回创建好的DbParameter对象</returns> 
        public DbParameter GetDbParameter(string pname , DbType dtype , object value)
        {
            DbParameter dbpr = GetParameter();
            dbpr.ParameterName = pname;
            dbpr.DbType = dtype;
            dbpr.Value = value;
            return dbpr;
        }
        /// <summary> 
        /// 创建一个DbParameter对象 针对OleDB,SqlDB和OdbcDB都适用，不过就是传入的DbParameter不同而已。 
        /// </summary> 
        /// <param name="pname">参数名</param> 
        /// <param name="dtype">参数类型</param> 
        /// <returns>返回创建好的DbParameter对象</returns> 
        public DbParameter GetDbParameter(string pname , DbType dtype)
        {
            // Only name and type are set; Size and Value keep provider defaults.
            DbParameter dbpr = GetParameter();
            dbpr.ParameterName = pname;
            dbpr.DbType = dtype;
            return dbpr;
        }
        #region ExecuteNonQuery 命令 
        /// <summary> 
        /// 执行指定数据库连接字符串的命令,直接提供格式化好的DbParameter参数 。 
        /// </summary> 
        /// <param name="connectionString">一个有效的数据库连接字符串</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回受影响的行数</returns> 
        public int ExecuteNonQuery(string connectionString , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            using(DbConnection conn = GetDbConnection(connectionString))
            {
                // The connection was just created and is closed, so PrepareCommand opens it here.
                PrepareCommand(cmd , conn , null , cmdType , cmdText , commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's DbParameter objects from this command so the same
                // instances can be added to another command; ADO.NET rejects a parameter already
                // held by another command's collection.
                cmd.Parameters.Clear();
                // Returns the rows affected, or -1 for statements that report none, such as DDL.
                return val;
            }
        }
        /// <summary> 
        /// 执行指定数据库连接对象的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="connection">一个存在的数据库连接对象</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回受影响的行数</returns> 
        public int ExecuteNonQuery(DbConnection connection , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            // The caller's connection is opened if closed and left open afterwards, so closing it
            // stays with the caller.
            PrepareCommand(cmd , connection , null , cmdType , cmdText , commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary> 
        /// 执行指定数据库连接对象 事务 的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="trans">一个存在的数据库事务对象</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回受影响的行数</returns> 
        public int ExecuteNonQuery(DbTransaction trans , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            // The command runs on the transaction's own connection; commit or rollback stays with
            // the caller.
            PrepareCommand(cmd , trans.Connection , trans , cmdType , cmdText , commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// 执行多条Sql语句，实现数据库事务。
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="SQLStringList">多条Sql语句</param>
        public void ExecuteDbTran(string connectionString , List<string> SQLStringList)
        {
            using(DbConnection conn = GetDbConnection(connectionString))
            {
                // BeginTransaction needs an open connection, so Open must come first.
                conn.Open();
                DbCommand cmd = GetDbCommand();
                cmd.Connection = conn;
                // One transaction and one command are reused for every statement in the list, so
                // the statements commit or roll back together.
                DbTransaction beginTran = conn.BeginTransaction();
                cmd.Transaction = beginTran;
                try
                {
                    for(int n = 0 ; n < SQLStringList.Count ; n++)
                    {
                        string strsql = SQLStringList[n].ToString();
                        // Entries whose trimmed text is 0 or 1 characters long, such as "" or ";",
                        // are skipped rather than sent to the database.
                        if(strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Commit is reached only if every statement ran without throwing.
                    beginTran.Commit();
                }
                catch(DbException E)
                {
                    // Only a DbException triggers this rollback; the rethrown exception is a plain
                    // Exception carrying just the provider's message.
                    beginTran.Rollback();
                    throw new System.Exception(E.Message);
                }
            }
        }
        #endregion
        #region ExecuteReader 命令 
        /// <summary> 
        /// 执行指定数据库连接字符串的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="connectionString">一个有效的数据库连接字符串</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回一个包含结果的DbDataReader对象</returns> 
        public DbDataReader ExecuteReader(string connectionString , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            // The connection is not wrapped in using because the returned reader still needs it
            // open; CommandBehavior.CloseConnection hands its lifetime to the reader, so the
            // caller must close or dispose the reader to release it.
            DbConnection conn = GetDbConnection(connectionString);
            try
            {
                PrepareCommand(cmd , conn , null , cmdType , cmdText , commandParameters);
                DbDataReader returnReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return returnReader;
            }
            catch
            {
                // If preparing or executing fails, no reader exists to close the connection, so it
                // is closed here before the original exception is rethrown.
                conn.Close();
                throw;
            }
        }
        /// <summary> 
        /// 执行指定数据库连接对象对象的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="connection">一个已经存在的数据库连接对象</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回一个包含结果的DbDataReader对象</returns> 
        public DbDataReader ExecuteReader(DbConnection connection , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            try
            {
                PrepareCommand(cmd , connection , null , cmdType , cmdText , commandParameters);
                // CloseConnection applies to the caller's connection too: closing the returned
                // reader also closes that connection.
                DbDataReader returnReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return returnReader;
            }
            catch
            {
                // On failure the caller's connection is closed, even if it was already open before
                // the call.
                connection.Close();
                throw;
            }
        }
        #endregion
        #region ExecuteScalar 命令 
        /// <summary> 
        /// 执行指定数据库连接字符串的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="connectionString">一个有效的数据库连接字符串</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回一个Jobject对象</returns> 
        public Jobject ExecuteScalar(string connectionString , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            using(DbConnection conn = GetDbConnection(connectionString))
            {
                object val;
                PrepareCommand(cmd , conn , null , cmdType , cmdText , commandParameters);
                // ExecuteScalar yields the first column of the first row, or null when there are
                // no rows; the value is wrapped in Jobject either way.
                val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return new Jobject(val);
            }
        }
        /// <summary> 
        /// 执行指定数据库连接对象的命令,直接提供格式化好的DbParameter参数。 
        /// </summary> 
        /// <param name="connection">一个存在的数据库连接对象</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products </param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回一个Jobject对象</returns> 
        public Jobject ExecuteScalar(DbConnection connection , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            PrepareCommand(cmd , connection , null , cmdType , cmdText , commandParameters);
            // Same as the connection-string form, except that the caller's connection stays open
            // afterwards.
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return new Jobject(val);
        }
        #endregion
        #region DataSet和DataTable ExecuteDataset 命令 
        /// <summary> 
        /// 执行指定数据库连接字符串的命令,直接提供格式化好的DbParameter参数, 并且返回一个结果集。 
        /// </summary> 
        /// <param name="connectionString">一个有效的数据库连接字符串</param> 
        /// <param name="cmdType">DbCommand命令类型 (存储过程, 文本, 其它.)</param> 
        /// <param name="cmdText">存储过程的名字或者T-SQL命令行, e.g. Select * from Products</param> 
        /// <param name="commandParameters">DbParameter参数数组</param> 
        /// <returns>返回一个数据集对象</returns> 
        public DataSet ExecuteDataSet(string connectionString , CommandType cmdType , string cmdText , params DbParameter[] commandParameters)
        {
            // Null, empty or whitespace-only command text returns null without touching the
            // database, so callers must check the result for null.
            if(cmdText != null && cmdText.Trim() != "")
            {
                using(DbConnection conn = GetDbConnection(connectionString))
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        // The connection is opened explicitly, so Fill leaves it open and the
                        // using block closes it; this overload builds the command inline instead
                        // of calling PrepareCommand and never sets a transaction.
                        conn.Open();
                        DbCommand cmd = GetDbCommand();
                        cmd.CommandText = cmdText;
                        if(commandParameters != null)
                        {
                            foreach(DbParameter p in commandParameters)
                                cmd.Parameters.Add(p);
                        }
                        cmd.Connection = conn;
                        cmd.CommandType = cmdType;
                        DbDataAdapter da = GetDbDataAdapter();
                        da.SelectCommand = cmd;
                        // Results land in a table named "ds"; a batch returning several result
                        // sets adds further tables named "ds1", "ds2" and so on.
                        da.Fill(ds , "ds");
                        cmd.Parameters.Clear();
                    }
                    catch(DbException E)
                    {
                        // Provider errors surface as a plain Exception with the message only;
                        // other exception types pass through unchanged.
                        throw new System.Exception(E.Message);
                    }
                    return ds;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
        /// <summary> 
        /// 准备执行一个命令 
        /// </summary> 
        protected void PrepareCommand(DbCommand cmd , DbConnection conn , DbTransaction trans , CommandType cmdType , string cmdText , DbParameter[] cmdParms)
        {
            // Opening only when the connection is not already Open lets callers pass an open
            // connection, including one bound to a transaction, without a second Open failing.
            if(conn.State != System.Data.ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Transaction is assigned only when one is given, which is the path taken by the
            // transaction overload of ExecuteNonQuery.
            if(trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;
            // A null array is skipped; each parameter object is added as is, so it must not still
            // belong to another command's collection.
            if(cmdParms != null)
            {
                foreach(DbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
