/*
 * Keeps one in-memory list per entity type T that mirrors a database table, and writes each add,
 * update and delete through to the database. The private constructor reads the insert, update,
 * delete and select statements from SqlTableList under T's simple name. It then creates the
 * matching parameter builder from this assembly by reflection and fills the list from the select
 * result. Caches hands out one shared instance per T, built on first use under the static lock
 * obj, which the mutating methods also take around list changes. Their database calls run outside
 * that lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Dranovio.DBHelper;
using Entity;
using System.Data.Common;
using System.Data;

namespace Collections
{
    /// <summary>
    /// T needs a public parameterless constructor because GetEntity builds each row's object with
    /// new T(). Through IGenericsRestrict it also supplies the Id used for matching.
    /// </summary>
    public class Base<T> : List<T> where T :IGenericsRestrict,new()
    {
        private Type ty = typeof(T);
        private Base()
        {
            this.InsertSql = SqlTableList.SqlStatement[ty.Name]["InsertSql"];
            this.UpdateSql = SqlTableList.SqlStatement[ty.Name]["UpdateSql"];
            this.DeleteSql = SqlTableList.SqlStatement[ty.Name]["DeleteSql"];
            // The builder class must sit in the Collections namespace of this assembly under the
            // same simple name as T and implement IDbParameter<T>. For example, Entity.Order
            // resolves to "Collections.Order".
            dbp = (IDbParameter < T >)Assembly.GetExecutingAssembly().CreateInstance("Collections." + ty.Name);
            // Loading here means the first read of Caches runs a full table select while holding
            // the lock.
            GetList();
        }
        /// <summary>
        /// A static field in a generic class is separate for each closed type, so Base&lt;Order&gt;
        /// and Base&lt;Prize&gt; each lock on their own object.
        /// </summary>
        private static object obj = new object();
        private string InsertSql;
        private string UpdateSql;
        private string DeleteSql;
        private IDbParameter<T> dbp;
        private static Base<T> cache=null;
        public static Base<T> Caches
        {
            get 
            {
                if (cache == null)
                {
                    lock (obj)
                    {
                        // The second check is needed because another thread may have built the
                        // instance while this one waited for the lock.
                        if (cache == null)
                        {
                            cache = new Base<T>();
                        }
                    }
                }
                return cache;
            }
        }
        private DbParameter[] GetAddParameters(T entity)
        {
           return dbp.GetAddParameters(entity);
        }
        private DbParameter[] GetUpdateParameters(T entity)
        {
            return dbp.GetUpdateParameters(entity);
        }
        private DbParameter[] GetDeleteParameters(int Id)
        {
            return dbp.GetDeleteParameters(Id);
        }
        public int AddOne(T entity)
        {
            // The insert statement's scalar result, converted with ToInt, becomes the entity's Id.
            // If the call throws, the method exits before the entity reaches the list.
            entity.Id = DBContext.ExecuteScalar(InsertSql, GetAddParameters(entity)).ToInt();
            // Every change of the shared list takes the same lock.
            lock (obj)
            {
                this.Add(entity);
            }
            return entity.Id;
        }
        #region 不允许
        /// <summary>
        /// These overloads hide List&lt;T&gt;.Sort only for callers typed as Base&lt;T&gt;. A
        /// caller holding the same object as a List&lt;T&gt; still reaches the base Sort.
        /// </summary>
        public new void Sort()
        {
            throw new Exception("缓存不能排序！");
        }

        public new void Sort(Comparison<T> comparison)
        {
            throw new Exception("缓存不能排序！");
        }

        public new void Sort(IComparer<T> comparer)
        {
            throw new Exception("缓存不能排序！");
        }

        public new void Sort(int index, int count, IComparer<T> comparer)
        {
            throw new Exception("缓存不能排序！");
        }
        #endregion

        /// <summary>
        /// A caller passing a List&lt;T&gt; gets this overload and not List&lt;T&gt;.AddRange. Each
        /// item is inserted by its own AddOne call, so a failure partway leaves the earlier items
        /// inserted and cached.
        /// </summary>
        public void AddRange(List<T> l)
        {
            foreach (T t in l) 
            {
                AddOne(t);
            }
        }
        /// <summary>
        /// Only the first cached item with a matching Id is replaced. When none matches, the list
        /// is left as is, but the update statement is still sent.
        /// </summary>
        public void Update(T entity)
        {
            lock (obj)
            {
                for (int i = 0; i < this.Count; i++)
                {
                
                    if (this[i].Id == entity.Id )
                    {
                        this[i] = entity;
                        break;
                    }
                }
            }
            DBContext.ExecuteNonQuery(UpdateSql, GetUpdateParameters(entity));
        }
        public void UpdateRange(List<T> l)
        {
            foreach (T t in l) 
            {
                Update(t);
            }
        }
        /// <summary>
        /// When no cached item has this Id, Find yields default(T) and Remove takes nothing out.
        /// The delete statement still runs.
        /// </summary>
        public void Delete(int Id)
        {
            lock (obj)
            {
                T item = this.Find(t => t.Id == Id);
                this.Remove(item);
            }
            DBContext.ExecuteNonQuery(DeleteSql, GetDeleteParameters(Id));
        }
        public void DeleteRange(List<T> l)
        {
            foreach (T t in l)
            {
                Delete(t.Id);
            }
        }
        /// <summary>
        /// Public properties are matched to columns by exact, case-sensitive name. Each property
        /// takes the first matching column, converted to its type with Convert.ChangeType. A
        /// property with no column of its name keeps the value new T() gave it.
        /// </summary>
        protected T GetEntity(DataRow r)
        {
            T t = new T();
            PropertyInfo[] ps= ty.GetProperties();
            for (int i = 0; i < ps.Length; i++)
            {
                for (int j = 0; j < r.Table.Columns.Count; j++)
                {
                    if (ps[i].Name == r.Table.Columns[j].ColumnName)
                    {
                       ps[i].SetValue(t, Convert.ChangeType(r[j], ps[i].PropertyType), null);
                       break;
                    }
                }
            }
            return t;
        }
        /// <summary>
        /// Only the first table of the returned data set is read. No lock is taken because the
        /// constructor runs this before the instance is published through cache.
        /// </summary>
        private void GetList()
        {
            string SelectSql = SqlTableList.SqlStatement[ty.Name]["SelectSql"];
            DataSet ds = DBContext.ExecuteDataSet(SelectSql);
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                this.Add(GetEntity(r));
            }
        }
        public void ReLoad()
        {
            // The table is read into a new list first, and the shared list is refilled from it
            // under the lock, so readers do not wait out the database with an empty list.
            Base<T> fresh = new Base<T>();
            lock (obj)
            {
                Clear();
                // base.AddRange is the List<T> method, so rows are copied into memory only. This
                // class's AddRange would insert every row into the database again.
                base.AddRange(fresh);
            }
        }

    }
}
