/*
 * Supplies the OLE DB flavour of the provider. Each factory override returns a fresh OleDb object
 * so the shared execution helpers in DBProvider can run against an OLE DB data source. The two
 * explicit interface methods pass schema lookups to DataSchema. Identifiers are quoted with square
 * brackets and parameter names take the @ prefix, and a private table turns a DbType into the name
 * of an OLE DB type as text.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace LORMEZA.Data.DbHelper.Provider
{
    public class AccessProvider : DBProvider, IGeneratecodeable
    {
        public override string GetParameterSeparator()
        {
            return "@";
        }

        public override string GetLeftSymbol()
        {
            return "[";
        }

        public override string GetRightSymbol()
        {
            return "]";
        }

        public override DbParameter GetParameter()
        {
            return new OleDbParameter();
        }

        /// <summary>
        /// Allocates an OleDbParameter array of the given length whose slots are all null, so
        /// callers must fill every slot, for example with GetDbParameter, before passing it to an
        /// Execute method. A negative count throws.
        /// </summary>
        public override DbParameter[] GetParameters(int count)
        {
            return new OleDbParameter[count];
        }

        public override DbConnection GetDbConnection(string connectionString)
        {
            return new OleDbConnection(connectionString);
        }

        public override DbCommand GetDbCommand()
        {
            return new OleDbCommand();
        }

        public override DbDataAdapter GetDbDataAdapter()
        {
            return new OleDbDataAdapter();
        }

        /// <summary>
        /// This method can only be reached through an IGeneratecodeable reference. The fourth
        /// restriction filters the Tables collection by type, so only entries of type "TABLE" are
        /// listed and rows of any other type, such as views, are left out.
        /// </summary>
        string[] IGeneratecodeable.GetTableNames(DbConnection connection)
        {
            return DataSchema.GetTableNames(connection, new string[] { null, null, null, "TABLE" });
        }

        DataColumnCollection IGeneratecodeable.GetColumns(DbConnection connection, string tableName)
        {
            // Doubling each closing bracket keeps the name inside the bracket pair of the query
            // template, so a table named a]b becomes [a]]b]. A null name stays null and formats as
            // empty brackets.
            string safeName = tableName == null ? null : tableName.Replace("]", "]]");
            // TOP 1 limits the read to at most one row, since only the column schema of the result
            // is used. DataSchema.GetColumns disposes the adapter and command created here.
            return DataSchema.GetColumns(connection, new OleDbDataAdapter(), new OleDbCommand(), safeName, "Select TOP 1 * FROM [{0}]");
        }
        /// <summary>
        /// Maps a DbType to the name of an OLE DB type: DbType.String gives "VarWChar" and
        /// DbType.Int32 gives "Integer". DateTime2, DateTimeOffset and Time all give "DBTime". Xml
        /// and any value not listed fall through to "text", so every path returns a non-empty name.
        /// </summary>
        private string DbTypeToOleDb(DbType dbType)
        {
            string OleDbDbType = "";
            switch (dbType)
            {
                case DbType.AnsiString:
                    OleDbDbType = "VarChar";
                    break;
                case DbType.AnsiStringFixedLength:
                    OleDbDbType = "Char";
                    break;
                case DbType.Binary:
                    OleDbDbType = "Binary";
                    break;
                case DbType.Boolean:
                    OleDbDbType = "Boolean";
                    break;
                case DbType.Byte:
                    OleDbDbType = "UnsignedTinyInt";
                    break;
                case DbType.Currency:
                    OleDbDbType = "Currency";
                    break;
                case DbType.Date:
                    OleDbDbType = "Date";
                    break;
                case DbType.DateTime:
                    OleDbDbType = "DBTimeStamp";
                    break;
                case DbType.DateTime2:
                    OleDbDbType = "DBTime";
                    break;
                case DbType.DateTimeOffset:
                    OleDbDbType = "DBTime";
                    break;
                case DbType.Decimal:
                    OleDbDbType = "Decimal";
                    break;
                case DbType.Double:
                    OleDbDbType = "Double";
                    break;
                case DbType.Guid:
                    OleDbDbType = "Guid";
                    break;
                case DbType.Int16:
                    OleDbDbType = "SmallInt";
                    break;
                case DbType.Int32:
                    OleDbDbType = "Integer";
                    break;
                case DbType.Int64:
                    OleDbDbType = "BigInt";
                    break;
                case DbType.Object:
                    OleDbDbType = "Variant";
                    break;
                case DbType.SByte:
                    OleDbDbType = "TinyInt";
                    break;
                case DbType.Single:
                    OleDbDbType = "Single";
                    break;
                case DbType.String:
                    OleDbDbType = "VarWChar";
                    break;
                case DbType.StringFixedLength:
                    OleDbDbType = "WChar";
                    break;
                case DbType.Time:
                    OleDbDbType = "DBTime";
                    break;
                case DbType.UInt16:
                    OleDbDbType = "UnsignedSmallInt";
                    break;
                case DbType.UInt32:
                    OleDbDbType = "UnsignedInt";
                    break;
                case DbType.UInt64:
                    OleDbDbType = "UnsignedBigInt";
                    break;
                case DbType.VarNumeric:
                    OleDbDbType = "VarNumeric";
                    break;
                case DbType.Xml:
                    OleDbDbType = "text";
                    break;
                default:
                    OleDbDbType = "text";
                    break;
            }
            return OleDbDbType;
        }
    }
}
