/*
 * Keeps all entities of one type in memory and stores them on disk as one
 * BinaryFormatter-serialized list. The constructor loads that type's file once. After that, each
 * Add, Update or Delete changes the list and then rewrites the whole file under a single lock.
 * Reads copy the list under the same lock.
 */
namespace LORMEZA.Data.Pool.BinaryFileProvider
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using LORMEZA.Config;
    using LORMEZA.Data.Pool.XMLProvider;
    using LORMEZA.Data.Pool.DataSourceProvider;
    using LORMEZA.Entity.Core;

    public class BinaryFileProvider<T> : IDataSourceProvider<T> where T : EntityBase, new()
    {
        private readonly string filepath;
        private readonly List<T> list;
        /// <summary>
        /// Ensures each change to the list and its file rewrite happen together as one step
        /// relative to other calls.
        /// </summary>
        private readonly object lo = new object();

        /// <summary>
        /// Every entity of T is kept in one file, named T's name plus the configured extension,
        /// in the configured folder.
        /// </summary>
        public BinaryFileProvider()
        {
            string folder = PathHelper.GetAbsolutePathByConfigUrl(BaseConfig<BinaryStorageInfo>.Info.BinaryFilePath);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            filepath = Path.Combine(folder, typeof(T).Name + BaseConfig<BinaryStorageInfo>.Info.BinaryFileExtensionName);
            // If the file is missing, the list stays empty; if it exists, its deserialized list
            // replaces this one.
            list = new List<T>();
            if (File.Exists(filepath))
            {
                using (FileStream fs = File.OpenRead(filepath))
                {
                    list = (List<T>)new BinaryFormatter().Deserialize(fs);
                }
            }
        }

        private void Save()
        {
            using (FileStream fs = File.Create(filepath))
            {
                new BinaryFormatter().Serialize(fs, list);
            }
        }

        void IDataSourceProvider<T>.Add(T entity)
        {
            lock (lo)
            {
                list.Add(entity);
                Save();
            }
        }

        void IDataSourceProvider<T>.Update(T entity)
        {
            lock (lo)
            {
                // Matches on Id only; if nothing matches, the list is unchanged, but the file is
                // still rewritten.
                int index = list.FindIndex(t => t.Id == entity.Id);
                if (index >= 0)
                {
                    list[index] = entity;
                }
                Save();
            }
        }

        void IDataSourceProvider<T>.Delete(T entity)
        {
            lock (lo)
            {
                // Add does not check for existing Ids, so this removes every duplicate entry with
                // the same Id.
                list.RemoveAll(t => t.Id == entity.Id);
                Save();
            }
        }

        List<T> IDataSourceProvider<T>.GetList()
        {
            lock (lo)
            {
                // Returns a copy so callers can change the returned list freely, but the entity
                // objects themselves are shared.
                return new List<T>(list);
            }
        }
    }
}
