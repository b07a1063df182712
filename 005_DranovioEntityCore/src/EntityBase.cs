using System;

namespace Dranovio.Entity.Core
{
    [Serializable]
    public abstract class EntityBase:IComparable
    {
        protected Int32 _id;
        public Int32 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 实现类之间的比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            // Null also fails this check and throws.
            if (!(obj is EntityBase))
            {
                throw new Exception("参数类型错误！");
            }
            // Compares the other record's Id against this one, so sorting with this order puts
            // higher Ids first.
            return (obj as EntityBase).Id.CompareTo(this.Id);
        }
    }
}
