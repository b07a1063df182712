/*
 * Gives a Dictionary an XML form that XmlSerializer can write and read through IXmlSerializable.
 * WriteXml emits, for each pair, an item element that wraps a key element and a value element,
 * each filled by a per-type XmlSerializer. ReadXml walks the same shape back. The three element
 * names come from virtual methods, so a file reads back only under the same overrides that wrote
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LORMEZA.IdentityPool
{
    /// <summary>
    /// A dictionary that XmlSerializer can write and read: each pair is an item element holding a
    /// key element and a value element, under the names that subclasses give.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public virtual string GetItemString()
        {
            return "item";
        }

        public virtual string GetKeyString()
        {
            return "key";
        }

        public virtual string GetValueString()
        {
            return "value";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // The flag must be read before Read moves past the wrapper element. An empty wrapper
            // such as <x/> has no end tag, so returning right after consuming it skips the final
            // ReadEndElement.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            if (isEmpty)
                return;
            reader.MoveToContent();
            // MoveToContent at the end of each pass skips whitespace, so this check sees either
            // the next item or the wrapper's end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement(GetItemString());
                reader.ReadStartElement(GetKeyString());
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement(GetValueString());
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // The indexer is used rather than Add, so a key that appears twice keeps its last
                // value instead of throwing.
                this[key] = value;
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement(GetItemString());
                writer.WriteStartElement(GetKeyString());
                keySerializer.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement(GetValueString());
                valueSerializer.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
