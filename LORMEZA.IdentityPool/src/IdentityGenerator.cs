/*
 * Hands out sequential integer keys for entity type T from an in-memory queue, reserving them in
 * blocks. The static constructor reads the block size and the stored next value for typeof(T).Name
 * from the shared IdentityInfo config, then loads the first block. Each Fill enqueues capacity
 * consecutive values and saves the value after the block, so after a restart, keys reserved but
 * never handed out are skipped, not reused. GetNewIdentity refills only when the queue is empty.
 */
using LORMEZA.Config;
using LORMEZA.Entity.Core;
using System.Collections.Generic;

namespace LORMEZA.IdentityPool
{
    /// <summary>
    /// 主键值生成器
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public class IdentityGenerator<T> where T : EntityBase, new()
    {
        //容量大小
        private static int capacity;

        //实体名称
        private static string entityName;

        //当前单位值
        private static int currIdentity;

        //主键值池
        private static Queue<int> identityPool;

        /// <summary>
        /// Guards the shared queue and counter in GetNewIdentity.
        /// </summary>
        private static readonly object lo = new object();

        static IdentityGenerator()
        {
            entityName = typeof(T).Name;
            if (BaseConfig<IdentityInfo>.Info.Capacity > 0)
            {
                capacity = BaseConfig<IdentityInfo>.Info.Capacity;
            }
            else
            {
                // A capacity of zero or below becomes 50 and is saved, so later runs read 50.
                capacity = BaseConfig<IdentityInfo>.Info.Capacity = 50;
                BaseConfig<IdentityInfo>.Save();
            }

            //加载当前全局集合有无存在自身实体名称的单位值，有则取之，无则初始化一个单位值，并置0.
            if (BaseConfig<IdentityInfo>.Info.Identities.ContainsKey(entityName))
            {
                currIdentity = BaseConfig<IdentityInfo>.Info.Identities[entityName];
            }
            else
            {
                // A new entity starts at 0, and this entry is saved before the first Fill.
                BaseConfig<IdentityInfo>.Info.Identities.Add(entityName, 0);
                BaseConfig<IdentityInfo>.Save();
                currIdentity = 0;
            }

            //初始化队列大小
            identityPool = new Queue<int>(capacity);
            //装载一批可用值
            Fill();
        }

        /// <summary>
        /// 装载可用主键值
        /// </summary>
        private static void Fill()
        {
            // Example: with currIdentity 100 and capacity 50, this enqueues 100 to 149 and leaves
            // 150 for the config.
            for (int i = 0; i < capacity; i++)
            {
                identityPool.Enqueue(currIdentity);
                currIdentity++;//单位值自增
            }

            //更新配置项
            BaseConfig<IdentityInfo>.Info.Identities[entityName] = currIdentity;
            BaseConfig<IdentityInfo>.Save();
        }

        /// <summary>
        /// 取出一个可用主键值
        /// </summary>
        /// <returns>主键值</returns>
        public static int GetNewIdentity()
        {
            // One caller at a time, so concurrent requests never share a key or refill twice.
            lock (lo)
            {
                //池中用尽后重填充
                if (identityPool.Count <= 0)
                    Fill();
                // Values come out in ascending order from the stored position.
                return identityPool.Dequeue();
            }
        }
    }
}
