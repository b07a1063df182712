/*
 * Declares the three parameter builders that each entity class supplies for insert, update and
 * delete by Id.
 */
using Entity;
using System.Data.Common;
using Dranovio.DBHelper;
namespace Collections
{
    internal interface IDbParameter<T> where T : IGenericsRestrict, new()
    {
        DbParameter[] GetAddParameters(T entity);
        DbParameter[] GetUpdateParameters(T entity);
        DbParameter[] GetDeleteParameters(int Id);
    }
}
