/*
 * Creates, by reflection, the data source provider named in DataPoolInfoConfig for entity type T,
 * and wraps it in a Core<T> pool. Every data method then forwards straight to that pool.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using LORMEZA.Entity.Core;
using LORMEZA.Data.Pool;
using LORMEZA.Data.Pool.DataSourceProvider;

namespace LORMEZA.Data
{
    /// <summary>
    /// 访问处理器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class Handler<T>
       where T : EntityBase, new()
    {
        private IDataSourceProvider<T> provider;

        private Core<T> pool;


        public Handler()
        {
            string assemblyPath = DataPoolInfoConfig.AssemblyPath;
            AssemblyName assembly = new AssemblyName(assemblyPath);

            // Builds the name of the provider's generic class closed over T, as
            // Prefix.ClassName`1[[T full name, T assembly name]], where `1 marks one type
            // parameter. The configured AssemblyPath serves as both the assembly name and the
            // namespace prefix.
            string fullTypeName = assemblyPath + "." + DataPoolInfoConfig.ClassName
                + "`1[[" + typeof(T).FullName + "," + typeof(T).Assembly.FullName + "]]";

            //通过反射创建一个实现了数据提供器接口的提供器
            provider = Assembly.Load(assembly).CreateInstance(fullTypeName) as IDataSourceProvider<T>;

            //CORE内部执行provider达到通讯的目的
            pool = new Core<T>(provider);
        }



        internal int Add(T entity)
        {
            return pool.Add(entity);
        }

        internal void AddRange(List<T> l)
        {
            pool.AddRange(l);
        }

        internal void Update(T entity)
        {
            pool.Update(entity);
        }

        internal void UpdateRange(List<T> l)
        {
            pool.UpdateRange(l);
        }

        internal void Delete(T entity)
        {
            pool.Delete(entity);
        }

        internal void Delete(int Id)
        {
            pool.Delete(Id);
        }


        internal void DeleteRange(List<T> l)
        {
            pool.DeleteRange(l);
        }

        internal void DeleteRange(int[] ids)
        {
            pool.DeleteRange(ids);
        }

        internal void DeleteRange(Predicate<T> match)
        {
            pool.DeleteRange(match);
        }

        internal List<T> GetList()
        {
            return pool.GetAllList();//池 结合IDataSourceProvider的 GetList
        }

    }
}
