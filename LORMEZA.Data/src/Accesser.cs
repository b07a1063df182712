/*
 * Gives static, per-entity-type access for saving, changing, deleting and listing entities of type
 * T. Every call is passed to one shared Handler<T>. Before that, Add gives a new key to an entity
 * whose Id is -1. List loads all entities once and keeps them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORMEZA.Data.DbHelper;

using LORMEZA.Entity.Core;
using LORMEZA.Data.Pool;


namespace LORMEZA.Data
{
    /// <summary>
    /// 数据访问器类
    /// 主要是提供一个数据访问管理器，然后对象等其他需要借助对象池来完成
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class Accesser<T>
        where T : EntityBase, new()
    {
        /// <summary>
        /// A static field in a generic class exists once per closed type, so each T gets its own
        /// handler, created when Accesser&lt;T&gt; is first used.
        /// </summary>
        private static readonly Handler<T> handler = new Handler<T>();


        #region 主动保存
        /// <summary>
        /// 保存实体;
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static int Add(T entity)
        {
            // An Id of -1 marks an entity with no key yet; any other Id is kept as given.
            if (entity.Id == -1)
                entity.Id = PrimaryKey<T>.GetNewId();


            return handler.Add(entity);
        }

        /// <summary>
        /// 批量保存
        /// </summary>
        /// <param name="l"></param>
        public static void AddRange(List<T> l)
        {
            handler.AddRange(l);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改;
        /// </summary>
        /// <param name="entity"></param>
        public static void Update(T entity)
        {
            handler.Update(entity);
        }
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="l"></param>
        public static void UpdateRange(List<T> l)
        {
            handler.UpdateRange(l);
        }

        #endregion

        #region 删除
        /// <summary>
        /// 删除;
        /// </summary>
        /// <param name="entity"></param>
        public static void Delete(T entity)
        {
            handler.Delete(entity);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public static void Delete(int id)
        {
            handler.Delete(id);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="l"></param>
        public static void DeleteRange(List<T> l)
        {
            handler.DeleteRange(l);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="ids"></param>
        public static void DeleteRange(int[] ids)
        {
            handler.DeleteRange(ids);
        }

        public static void DeleteRange(Predicate<T> match)
        {
            handler.DeleteRange(match);
        }
        #endregion

        /// <summary>
        /// This is set only in the getter below. Once loaded, the same reference is returned, and
        /// later Add, Update or Delete calls here do not reload it.
        /// </summary>
        private static List<T> list;
        public static List<T> List
        {
            get
            {
                if (list == null)
                {
                    list = handler.GetList();
                }

                return list;
            }
        }
    }

    /// <summary>
    /// Only the first call for each T queries the database, reading max(Id) from the table named
    /// after the type. If that is 41, it returns 42, then 43, 44 and so on from memory under the
    /// lock.
    /// </summary>
    public class PrimaryKey<T> where T : EntityBase, new()
    {
        private static int pkid = -1;
        private static object lockobj = new object();
        public static int GetNewId()
        {
            lock (lockobj)
            {
                if (pkid < 0)
                {
                    pkid = DBProcessor.ExecuteScalar("select max(Id) from [" + typeof(T).Name + "]").ToInt() + 1;
                }

                return pkid++;
            }

        }



    }
}
