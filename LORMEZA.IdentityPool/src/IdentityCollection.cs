/*
 * Maps entity names to integer identity values; serialization uses the root element "dictionary"
 * and the fixed strings Entity, Name and Identity for item, key and value.
 */
using System;
using System.Xml.Serialization;

namespace LORMEZA.IdentityPool
{
    /// <summary>
    /// 主键值集合
    /// </summary>
    [Serializable]
    [XmlRoot("dictionary")]
    public class IdentityCollection : SerializableDictionary<string, int>
    {
        public override string GetItemString()
        {
            return "Entity";
        }

        public override string GetKeyString()
        {
            return "Name";
        }

        public override string GetValueString()
        {
            return "Identity";
        }
    }
}
