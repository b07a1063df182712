/*
 * Declares the two schema lookups a provider exposes: the table names on a connection and the
 * columns of one table.
 */
using System.Data;
using System.Data.Common;

namespace LORMEZA.Data.DbHelper.Provider
{
    public interface IGeneratecodeable
    {
        string[] GetTableNames(DbConnection connection);
        DataColumnCollection GetColumns(DbConnection connection, string tableName);
    }
}
