/*
 * Reads table names and column details through the configured provider when it also implements
 * IGeneratecodeable, and builds and runs CREATE TABLE statements. Each schema read comes in three
 * forms: one uses the caller's connection, and the other two make a connection from a given or the
 * default string, use it for that single call and dispose it. CreateTable builds the SQL text
 * itself from DbParameter names, types and sizes, and runs it through DBProcessor on that class's
 * default connection string.
 */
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
        /// This is set when DBGenerator is first used. If the provider lacks IGeneratecodeable,
        /// ProviderFactory throws NotImplementedException here and callers see
        /// TypeInitializationException.
        /// </summary>
        private static IGeneratecodeable igca = ProviderFactory.IGeneratecodeableBuilder();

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
            // The connection is disposed as soon as the names are returned, and also when the
            // provider throws.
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
        /// <returns>表已建成时为true</returns>
        public static bool CreateTable(string tableName, DbParameter[] parameters)
        {
            // One column for each parameter: its name, its DbType and, where set, its Size, quoted
            // with the configured provider's symbols.
            string[] columns = new string[parameters.Length];
            // Example: a parameter named Id of DbType.Int32 becomes Id wrapped in the provider's
            // left and right symbols plus " INT". An empty array gives "()" with no columns, and a
            // null array throws at parameters.Length.
            for (int i = 0; i < parameters.Length; i++)
            {
                columns[i] = DbSymbol.LeftSymbol + parameters[i].ParameterName + DbSymbol.RightSymbol + " "
                    + ColumnType(parameters[i]);
            }
            // A statement that fails throws, so reaching the return means the table was made.
            DBProcessor.ExecuteNonQuery("CREATE TABLE " + DbSymbol.LeftSymbol + tableName + DbSymbol.RightSymbol
                + " (" + string.Join(", ", columns) + ")");
            return true;
        }

        /// <summary>
        /// Types not listed, such as String, AnsiString or Guid, fall to the default case. Size
        /// sets the lengths: String with Size 50 gives VARCHAR(50) and Size 0 gives TEXT, a
        /// fixed-length string with Size 0 gets CHAR(1), and Binary with Size 0 gets BLOB.
        /// </summary>
        private static string ColumnType(DbParameter parameter)
        {
            switch (parameter.DbType)
            {
                case DbType.Boolean: return "BIT";
                case DbType.Byte: case DbType.SByte: case DbType.Int16: return "SMALLINT";
                // UInt16 widens to INT and UInt32 to BIGINT, the next larger signed types.
                case DbType.Int32: case DbType.UInt16: return "INT";
                case DbType.Int64: case DbType.UInt32: case DbType.UInt64: return "BIGINT";
                case DbType.Single: return "REAL";
                case DbType.Double: return "FLOAT";
                // These types get a fixed precision and scale, and Size plays no part.
                case DbType.Currency: case DbType.Decimal: case DbType.VarNumeric: return "DECIMAL(18,4)";
                case DbType.Date: return "DATE";
                case DbType.Time: return "TIME";
                case DbType.DateTime: case DbType.DateTime2: case DbType.DateTimeOffset: return "DATETIME";
                case DbType.Binary: case DbType.Object: return parameter.Size > 0 ? "VARBINARY(" + parameter.Size + ")" : "BLOB";
                case DbType.AnsiStringFixedLength: case DbType.StringFixedLength: return "CHAR(" + (parameter.Size > 0 ? parameter.Size : 1) + ")";
                default: return parameter.Size > 0 ? "VARCHAR(" + parameter.Size + ")" : "TEXT";
            }
        }
    }
}
