using System;
using LORMEZA.Data.Helper.Provider;
using LORMEZA.Config;
using System.Data;
using System.Data.Common;

namespace LORMEZA.Data.Helper
{
    /// <summary>
    /// Resolves the provider classes named in configuration by reflection. Every call loads the
    /// type again and returns a new, separate instance.
    /// </summary>
    class ProviderFactory
    {
        /// <summary>
        /// 创建DataBaseProvider
        /// </summary>
        /// <returns></returns>
        internal static DBProvider DBProviderBuilder()
        {
            string assemblypath = DbInfoConfig.AssemblyPath;
            string classpath = assemblypath + "." + DbInfoConfig.ClassName;
            // CreateInstance takes an assembly name and a full type name, so the type name is
            // built as assembly plus "." plus class. For
            // "MSSqlServerDBProvider,LORMEZA.Data.Provider.MSSqlServer" it looks up
            // "LORMEZA.Data.Provider.MSSqlServer.MSSqlServerDBProvider". If the type is not a
            // DBProvider, "as" yields null rather than throwing.
            return Activator.CreateInstance(assemblypath, classpath).Unwrap() as DBProvider;
        }

        /// <summary>
        /// Creates the IGeneratecodeable.
        /// </summary>
        /// <returns></returns>
        internal static IGeneratecodeable IGeneratecodeableBuilder()
        {
            string assemblypath = DbInfoConfig.AssemblyPath;
            string classpath = assemblypath + "." + DbInfoConfig.ClassName;
            var dbhelp = Activator.CreateInstance(assemblypath, classpath).Unwrap() as IGeneratecodeable;
            // A provider that loads but does not implement IGeneratecodeable is rejected here with
            // an explicit exception instead of a later null dereference.
            if (dbhelp != null)
                return dbhelp;
            else
                throw new NotImplementedException("此数据库不支持代码生成！");

        }
    }

    /// <summary>
    /// 数据库代码生成器（仅支持SqlServer）
    /// </summary>
    public class DBGenerator
    {
        /// <summary>
        /// This runs once, on first use of DBGenerator. If the provider cannot generate code, the
        /// exception surfaces as a TypeInitializationException, and every later call in the process
        /// fails the same way.
        /// </summary>
        static IGeneratecodeable igca = ProviderFactory.IGeneratecodeableBuilder();

        /// <summary>
        /// 获取数据库中所有的表AndView名称
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
        public static string[] GetTableNames(DbConnection connection)
        {
            return igca.GetTableNames(connection);
        }

        /// <summary>
        /// 获取数据库中所有的表AndView名称
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns></returns>
        public static string[] GetTableNames(string connectionString)
        {
            // The connection is disposed as soon as the names are returned. The array is already
            // built by then, so it stays usable. Opening the connection is left to the provider.
            using (DbConnection connection = DBConnection.GetDbConnection(connectionString))
            {
                return GetTableNames(connection);
            }
        }

        /// <summary>
        /// 获取数据库中所有的表AndView名称
        /// </summary>
        /// <returns></returns>
        public static string[] GetTableNames()
        {
            // Uses the connection string read from configuration at the moment of the call.
            using (DbConnection connection = DBConnection.GetDbConnection())
            {
                return GetTableNames(connection);
            }
        }

        /// <summary>
        /// 获取指定表的所有特性
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static DataColumnCollection GetColumns(DbConnection connection, string tableName)
        {
            return igca.GetColumns(connection, tableName);
        }

        /// <summary>
        /// 获取指定表的所有特性
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static DataColumnCollection GetColumns(string connectionString, string tableName)
        {
            // The connection is disposed after the columns are returned, so the collection must
            // not need it afterwards.
            using (DbConnection connection = DBConnection.GetDbConnection(connectionString))
            {
                return GetColumns(connection, tableName);
            }
        }

        /// <summary>
        /// 获取指定表的所有特性
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public static DataColumnCollection GetColumns(string tableName)
        {
            using (DbConnection connection = DBConnection.GetDbConnection())
            {
                return GetColumns(connection, tableName);
            }
        }
    }
}
