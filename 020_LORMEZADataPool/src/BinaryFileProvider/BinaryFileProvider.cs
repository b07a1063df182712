namespace LORMEZA.Data.Pool.BinaryFileProvider
{
    using System;
    using System.Collections.Generic;
    using LORMEZA.Data.Pool.DataSourceProvider;
    using LORMEZA.Entity.Core;

    /// <summary>
    /// Members are implemented explicitly, so they can be called only through an
    /// IDataSourceProvider&lt;T&gt; reference. T must derive from EntityBase and have a
    /// parameterless constructor.
    /// </summary>
    public class BinaryFileProvider<T> : IDataSourceProvider<T> where T : EntityBase, new()
    {
        void IDataSourceProvider<T>.Add(T entity)
        {
            throw new NotImplementedException();
        }

        void IDataSourceProvider<T>.Update(T entity)
        {
            throw new NotImplementedException();
        }

        void IDataSourceProvider<T>.Delete(T entity)
        {
            throw new NotImplementedException();
        }

        List<T> IDataSourceProvider<T>.GetList()
        {
            throw new NotImplementedException();
        }
    }
}
