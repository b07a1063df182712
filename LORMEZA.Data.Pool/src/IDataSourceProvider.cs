using System.Collections.Generic;
using LORMEZA.Entity.Core;

namespace LORMEZA.Data.Pool.DataSourceProvider
{
    /// <summary>
    /// 数据源提供器: keeps the pool's entities in a store (an XML file, a binary file...).
    /// </summary>
    public interface IDataSourceProvider<T> where T : EntityBase, new()
    {
        void Add(T entity);
        void Update(T entity);
        void Delete(T entity);
        List<T> GetList();
    }
}
