/*
 * Settings for the identity generator: how many keys each refill reserves, and each entity name
 * mapped to its next unreserved identity value.
 */
using LORMEZA.Config;

namespace LORMEZA.IdentityPool
{
    public class IdentityInfo : BaseInfo
    {
        //主键值生成池容量
        private int _capacity;
        public int Capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        //主键值当前位置集合
        private IdentityCollection _identities = new IdentityCollection();
        public IdentityCollection Identities
        {
            get { return _identities; }
            set { _identities = value; }
        }
    }
}
