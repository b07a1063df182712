/*
 * Keeps an in-memory copy of entities loaded from a data source provider and passes each add,
 * update and delete on to that provider through events. DataPoolInfoConfig reads the provider
 * setting from the shared DataPoolInfo configuration and splits it into a class name and an
 * assembly path. Core<T> attaches the provider's Add, Update and Delete methods to its own events
 * in the constructor and fills the list at once, so the provider must be able to answer GetList
 * when it is passed in. Add and Update call the provider before changing the list, while Delete
 * changes the list first and calls the provider afterwards.
 */
using System;
using System.Collections.Generic;
using LORMEZA.Config;
using LORMEZA.Entity.Core;
using LORMEZA.Data.Pool.DataSourceProvider;
namespace LORMEZA.Data.Pool
{
    public class DataPoolInfoConfig : BaseConfig<DataPoolInfo>
    {
        private static string assemblypath = string.Empty;
        /// <summary>
        /// Reads and writes the shared configuration instance, so a value set here is seen by every
        /// other user of BaseConfig&lt;DataPoolInfo&gt;.Info.
        /// </summary>
        public static string Provider
        {
            get { return Config.BaseConfig<DataPoolInfo>.Info.Provider; }
            set { Config.BaseConfig<DataPoolInfo>.Info.Provider = value; }
        }
        private static string classname = string.Empty;
        public static string ClassName
        {
            get
            {
                // The part before the first comma is cached once it is non-empty, and later
                // changes to Provider do not refresh it. For "A.B, Lib" this yields "A.B".
                if (System.String.Compare(classname, System.String.Empty, StringComparison.OrdinalIgnoreCase) == 0)
                    classname = Provider.Split(',')[0];
                return classname;
            }
        }
        public static string AssemblyPath
        {
            get
            {
                // Takes the part after the first comma, so "A.B, Lib" gives " Lib" with its
                // leading space kept. A Provider with no comma makes index 1 throw
                // IndexOutOfRangeException. Like ClassName, the value is cached after the first
                // non-empty read.
                if (System.String.Compare(assemblypath, System.String.Empty, StringComparison.OrdinalIgnoreCase) == 0)
                    assemblypath = Provider.Split(',')[1];
                return assemblypath;
            }
        }
    }

    /// <summary>
    /// 数据池核心依赖组件,读取缓存的核心
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Core<T> : MarshalByRefObject where T : EntityBase, new()
    {
        public delegate void AddToListEventHandler(T entity);
        public delegate void DeleteFromListEventHandler(T entity);
        public delegate void UpdateListEventHandler(T entity);

        #region 主要的3个event定义
        public event AddToListEventHandler AddToList;
        public event UpdateListEventHandler UpdateList;
        public event DeleteFromListEventHandler DeleteFromList;
        #endregion

        #region 字段
        //内存中的数据池内的数据对象
        private List<T> list;

        //构造函数传过来的数据源提供对象
        private IDataSourceProvider<T> datasourceProvider;

        #endregion

        #region 构造函数
        /// <summary>
        /// The handlers are attached before loading, and LoadFromDataSource fills the list from
        /// provider.GetList(), so a new Core starts as a copy of the data source.
        /// </summary>
        public Core(IDataSourceProvider<T> provider)
        {
            this.list = new List<T>();
            this.datasourceProvider = provider;
            this.AddToList += provider.Add;
            this.UpdateList += provider.Update;
            this.DeleteFromList += provider.Delete;
            this.LoadFromDataSource();
        }
        #endregion
        #region 核心方法

        #region Add系列操作
        public int Add(T entity)
        {
            if (AddToList != null)
            {
                // The handler runs before the call returns, so a failure of the data source reaches
                // the caller and the entity is not kept in the pool.
                AddToList(entity);
            }
            // The lock covers only the list change, and the provider call above runs outside it.
            lock (list)
            {
                list.Add(entity);
            }
            // The Id is read after the provider's Add has run.
            return entity.Id;
        }

        public void AddRange(List<T> l)
        {
            foreach (T t in l)
            {
                Add(t);
            }
        }
        #endregion

        #region Update系列操作
        public void Update(T entity)
        {
            if (UpdateList != null)
            {
                UpdateList(entity);
            }
            // Only the first entry with a matching Id is replaced. If none matches, the provider
            // has still been told to update, but the pool stays unchanged.
            lock (list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Id == entity.Id)
                    {
                        list[i] = entity;
                        return;
                    }
                }
            }
        }

        public void UpdateRange(List<T> l)
        {
            foreach (T t in l)
            {
                Update(t);
            }
        }
        #endregion

        #region Delete系列操作
        public void Delete(T entity)
        {
            // When no entry has this Id, the exception is thrown before DeleteFromList runs, so
            // the provider is not called.
            lock (list)
            {
                if (list.Exists(t => t.Id == entity.Id))
                {
                    list.Remove(entity);
                }
                else
                {
                    throw new Exception("欲删除的数据不存在");
                }
            }

            // Unlike Add and Update, the provider hears of a delete only after the entity has left
            // the list.
            if (DeleteFromList != null)
            {
                DeleteFromList(entity);
            }
        }

        public void DeleteRange(Predicate<T> match)
        {
            // FindAll builds a separate list, so Delete can remove items from the pool while the
            // loop walks this copy.
            List<T> l = list.FindAll(match);
            DeleteRange(l);
        }

        public void Delete(int id)
        {
            // The first entity with this Id is looked up and passed to the entity overload, which
            // checks the Id again under the lock.
            T t = list.Find(item => item.Id == id);
            if (t != null)
            {
                Delete(t);
            }
            else
            {
                throw new Exception("欲删除的Id不存在");
            }
        }

        public void DeleteRange(List<T> l)
        {
            foreach (T t in l)
            {
                Delete(t);
            }
        }

        /// <summary>
        /// An exception at the first missing Id stops the loop, and the ids handled before it stay
        /// deleted.
        /// </summary>
        public void DeleteRange(int[] ids)
        {
            foreach (int id in ids)
            {
                Delete(id);
            }
        }
        #endregion
        #endregion

        #region 主要操作方法
        public List<T> GetAllList()
        {
            // Returns the pool's own list, not a copy, so callers see later changes. Any change a
            // caller makes to it bypasses the events and the provider.
            return list;
        }

        public void LoadFromDataSource()
        {
            // Clearing first keeps a reload from duplicating entries already in the pool.
            if (list.Count > 0)
            {
                list.Clear();
            }
            List<T> templist = datasourceProvider.GetList();
            list.AddRange(templist);
        }
        #endregion
    }
}
