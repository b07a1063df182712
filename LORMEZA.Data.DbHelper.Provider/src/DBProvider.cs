/*
 * Holds the database-neutral execution helpers and leaves the concrete parameter, connection,
 * command and adapter objects to subclasses through abstract factory methods. Each Execute method
 * takes a new command from the subclass and routes it through PrepareCommand, which attaches the
 * connection, optional transaction, command type and parameters. It then runs the command and
 * clears its parameter collection. Overloads taking a connection string own their connection and
 * dispose it on return, while those taking a DbConnection or DbTransaction leave it open, except
 * that ExecuteReader ties the connection to the returned reader. ExecuteDataSet builds its own
 * command and adapter without PrepareCommand.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace LORMEZA.Data.DbHelper.Provider
{
    public abstract class DBProvider
    {
        /// <summary>
        /// Backing field for ConnectionStringLocalTransaction; the property stores and returns the
        /// value without validation.
        /// </summary>
        private string connectionstringlocaltransaction;
        public string ConnectionStringLocalTransaction { get { return connectionstringlocaltransaction; } set { connectionstringlocaltransaction = value; } }
        public abstract string GetParameterSeparator();

        public abstract string GetLeftSymbol();

        public abstract string GetRightSymbol();

        public abstract DbParameter[] GetParameters(int count);

        public abstract DbParameter GetParameter();

        public abstract DbConnection GetDbConnection(string connectionString);

        public abstract DbCommand GetDbCommand();

        public abstract DbDataAdapter GetDbDataAdapter();
        
        /// <summary>
        /// Each GetDbParameter overload takes a new provider parameter from GetParameter and sets
        /// only the properties it is given. An omitted Size or Value keeps the provider's default.
        /// </summary>
        public DbParameter GetDbParameter(string pname, DbType dtype, int size, object value)
        {
            DbParameter parm = GetParameter();
            parm.ParameterName = pname;
            parm.DbType = dtype;
            parm.Size = size;
            parm.Value = value;
            return parm;
        }
        public DbParameter GetDbParameter(string pname, DbType dtype, int size)
        {
            DbParameter parm = GetParameter();
            parm.ParameterName = pname;
            parm.DbType = dtype;
            parm.Size = size;
            return parm;
        }
        public DbParameter GetDbParameter(string pname, DbType dtype, object value)
        {
            DbParameter parm = GetParameter();
            parm.ParameterName = pname;
            parm.DbType = dtype;
            parm.Value = value;
            return parm;
        }
        public DbParameter GetDbParameter(string pname, DbType dtype)
        {
            DbParameter parm = GetParameter();
            parm.ParameterName = pname;
            parm.DbType = dtype;
            return parm;
        }
        /// <summary>
        /// 执行DbCommand
        /// </summary>
        /// <param name="cmdType">The cmd type.</param>
        /// <param name="cmdText">The text of the command.</param>
        /// <param name="commandParameters">The parameters to use in the command.</param>
        public int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            using (DbConnection connection = GetDbConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's parameter objects from this command so the same
                // instances can be added to another command later, because SqlClient rejects a
                // parameter already held by another collection.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行DbCommand (利用现有的SqlConnection)
        /// </summary>
        /// <param name="cmdType">DbCommand type (stored procedure, text, etc.)</param>
        /// <param name="cmdText">Stored procedure name or Transact-SQL command</param>
        /// <param name="commandParameters">Parameters to bind to the command</param>
        public int ExecuteNonQuery(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// 利用现有的SqlTransaction执行一个SqlCommand(没有返回结果集)
        /// </summary>
        /// <param name="trans">一个存在的SqlTransaction</param>
        /// <param name="cmdType">SqlCommand命令类型(存储过程, T-SQL语句, 等等。)</param>
        /// <param name="cmdText">Stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">SqlParameter命令中使用的参数集</param>
        /// <returns>返回一个数值表示此SqlCommand命令执行后影响的行数</returns>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        #region 事务，添加，修改，删除多条数据
        /// <summary>
        /// 执行DbConnection
        /// </summary>
        /// <param name="connectionString">数据源连接串</param>
        /// <param name="SQLStringList">存串队列</param>
        /// <exception cref="DbException"></exception>
        public void ExecuteDbTran(string connectionString, List<string> SQLStringList)
        {
            using (DbConnection conn = GetDbConnection(connectionString))
            {
                conn.Open();
                DbCommand cmd = GetDbCommand();
                cmd.Connection = conn;

                DbTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;

                try
                {
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n];
                        // Entries whose trimmed length is 0 or 1 are skipped, so blanks or a lone
                        // ";" never reach the database. Each entry must be non-null because Trim
                        // is called on it.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (DbException E)
                {
                    tx.Rollback();
                    throw new Exception(E.Message);
                }
            }
        }
        #endregion
        #region 执行SQL语句 转换成 DbDataReader

        /// <summary>
        /// 执行DbCommand,返回DbDataReader (connectionString) 
        /// </summary>
        /// <param name="cmdType">System.Data.CommandType.TextCmd</param>
        /// <param name="cmdText">T-SQL TextCmd</param>
        /// <param name="commandParameters">SqlParameter 默认null</param>
        /// <returns>DbDataReader结果集合</returns>
        public DbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            DbConnection connection = GetDbConnection(connectionString);
            try
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }
        /// <summary>
        /// 执行DbCommand,返回DbDataReader 
        /// </summary>
        /// <param name="connection">DbConnection</param>
        /// <param name="cmdType">System.Data.CommandType.TextCmd</param>
        /// <param name="cmdText">T-SQL TextCmd</param>
        /// <param name="commandParameters">SqlParameter 默认NULL</param>
        public DbDataReader ExecuteReader(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            try
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                DbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                connection.Close();
                throw;
            }
        }
        #endregion
        #region 执行语句返回一个Jobject对象

        /// <summary>
        /// 执行DbCommand 并返回第一行第一列Jobject对象
        /// </summary>
        /// <param name="cmdType">System.Data.CommandType.Text</param>
        /// <param name="cmdText">T-SQL Text</param>
        /// <param name="commandParameters">SqlParameter 默认NULL</param>
        /// <returns>返回第一行第一列 Jobject对象，你可以使用Jobject.ToXXX的方式来转换数据</returns>
        public Jobject ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            using (DbConnection connection = GetDbConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                Jobject val = new Jobject(cmd.ExecuteScalar());
                cmd.Parameters.Clear();
                return val;
            }
        }
        /// <summary>
        /// 执行DbCommand 并返回第一行第一列Jobject对象
        /// </summary>
        /// <param name="cmdType">System.Data.CommandType.Text</param>
        /// <param name="cmdText">T-SQL Text</param>
        /// <param name="commandParameters">SqlParameter 默认NULL</param>
        /// <returns>返回第一行第一列 Jobject对象，你可以使用Jobject.ToXXX的方式来转换数据</returns>
        public Jobject ExecuteScalar(DbConnection connection, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            DbCommand cmd = GetDbCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            Jobject val = new Jobject(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return val;
        }
        #endregion

        #region 执行一条SQL语句的得到DataSet 
        /// <summary>
        /// 返回 DataSet
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="cmdType">System.Data.CommandType.Text</param>
        /// <param name="cmdText">T-SQL Text</param>
        /// <param name="commandParameters">SqlParameter 默认NULL</param>
        /// <returns>DataSet结果集合</returns>
        public DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params DbParameter[] commandParameters)
        {
            if (cmdText != null && cmdText.Trim() != "")
            {
                using (DbConnection connection = GetDbConnection(connectionString))
                {
                    DataSet ds = new DataSet();
                    try
                    {
                        connection.Open();
                        DbCommand cmd = GetDbCommand();
                        cmd.CommandText = cmdText;
                        if (commandParameters != null)
                        {
                            foreach (DbParameter parm in commandParameters)
                            {
                                cmd.Parameters.Add(parm);
                            }
                        }
                        cmd.Connection = connection;
                        cmd.CommandType = cmdType;

                        DbDataAdapter da = GetDbDataAdapter();
                        da.SelectCommand = cmd;
                        da.Fill(ds, "ds");
                        cmd.Parameters.Clear();
                    }
                    catch (DbException ex)
                    {
                        throw new Exception(ex.Message);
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
        /// 给DbCommand构造参数
        /// </summary>
        /// <param name="cmd">DbCommand引用</param>
        /// <param name="conn">DbCommand绑定的DbConnection</param>
        /// <param name="trans">如果使用一个已经存在SqlTransaction事务 如果没有需要构造一个则使用NULL</param>
        /// <param name="cmdType">DbCommand类型 CommandType.Text)</param>
        /// <param name="cmdText">SQL语句</param>
        /// <param name="cmdParms">SqlParameter数组参数</param>
        protected void PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;

            if (cmdParms != null)
            {
                foreach (DbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
