using System;

namespace LORMEZA.Entity.Core
{
    [Serializable]
    public abstract class EntityBase:IComparable
    {
        // -1 marks an entity that has no number yet; Accesser.Add gives it one.
        protected Int32 _id = -1;
        public Int32 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The record's key: the same value as Id.
        /// </summary>
        public Int32 Identity
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Reads or writes a public property by name; a written value is converted to the
        /// property's type, so text read back from a file can be set directly.
        /// </summary>
        public object this[string name]
        {
            get { return GetType().GetProperty(name).GetValue(this, null); }
            set
            {
                System.Reflection.PropertyInfo property = GetType().GetProperty(name);
                property.SetValue(this, Convert.ChangeType(value, property.PropertyType), null);
            }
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
