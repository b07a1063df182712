/*
 * Keeps entities of type T in one XML file per type, under a configured folder, and mirrors each
 * add, update and delete into that file. The constructor must run first: it resolves the path,
 * creates the folder and the file when either is missing, then loads the document and caches its
 * root. Each write method changes the in-memory document under a shared lock and then saves the
 * whole file. Each entity is an Entity element whose attributes map property names to string
 * values, read and written through the entity's string-keyed indexer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using LORMEZA.Config;
using LORMEZA.Data.Pool.DataSourceProvider;
using LORMEZA.Entity.Core;

namespace LORMEZA.Data.Pool.XMLProvider
{
    public class XMLDataSourceProvider<T> : IDataSourceProvider<T>
        where T : EntityBase, new()
    {
        private string filepath;
        private XmlDocument xmldoc;
        /// <summary>
        /// Root element named after T; every Entity element is a direct child of it, and all
        /// queries start here.
        /// </summary>
        private XmlNode entitycollection;

        /// <summary>
        /// Serialises Add, Update and Delete, which all change xmldoc and rewrite the file.
        /// </summary>
        private readonly object lo = new object();

        public XMLDataSourceProvider()
        {
            var builder = new StringBuilder(PathHelper.GetAbsolutePathByConfigUrl(BaseConfig<XmlStorageInfo>.Info.XmlFilePath));
            // Only a backslash is checked, so a path ending in a forward slash still gets a
            // backslash appended.
            if (!builder.ToString().EndsWith("\\"))
            {
                builder.Append("\\");
            }
            if (!Directory.Exists(builder.ToString()))
            {
                Directory.CreateDirectory(builder.ToString());
            }

            // For example, a type named Order with the default extension gives Order.xml in that
            // folder.
            builder.Append(typeof(T).Name + BaseConfig<XmlStorageInfo>.Info.XmlFileExtensionName);
            filepath = builder.ToString();

            if (!File.Exists(builder.ToString()))
            {
                using (var fs = File.Create(filepath))
                {
                    using (var sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        sw.Write(GenerateBaseXml());

                        sw.Flush();
                    }
                }
            }

            xmldoc = new XmlDocument();
            xmldoc.Load(filepath);
            // Selects the root by T's name; if the file's root has another name, this is null.
            entitycollection = xmldoc.SelectSingleNode("/" + typeof(T).Name);
        }

        private string GenerateBaseXml()
        {
            var builder = new StringBuilder();
            builder.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            // The root starts empty, so a newly created file yields an empty list.
            builder.AppendLine("<" + typeof(T).Name + "></" + typeof(T).Name + ">");
            return builder.ToString();
        }

        #region <IDataSourceProvider<T>>

        void IDataSourceProvider<T>.Add(T entity)
        {
            lock (lo)
            {
                var node = xmldoc.CreateElement("Entity");
                PropertyInfo[] properties = entity.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                foreach (PropertyInfo property in properties)
                {
                    // Indexer properties take arguments and cannot map to a single attribute, so
                    // they are skipped.
                    if (property.GetIndexParameters().Length != 0)
                        continue;
                    var attribute = xmldoc.CreateAttribute(property.Name);
                    // Every remaining public property becomes an attribute holding its string form;
                    // an unset (null) property is written as empty text.
                    attribute.Value = Convert.ToString(entity[property.Name]);
                    node.Attributes.Append(attribute);
                }
                entitycollection.AppendChild(node);
                xmldoc.Save(filepath);
            }
        }

        void IDataSourceProvider<T>.Update(T entity)
        {
            lock (lo)
            {
                // Matches on the Identity attribute written by Add; if several elements share an
                // identity, only the first is changed.
                var node = entitycollection.SelectSingleNode("Entity[@Identity='" + entity.Identity + "']");
                // An identity with no element in the file has nothing to update, as in the pool.
                if (node == null)
                    return;
                var attributes = node.Attributes;
                // Only attributes already on the element are refreshed, so a property with no
                // attribute here is not written.
                foreach (XmlAttribute attribute in attributes)
                {
                    attributes[attribute.Name].Value = Convert.ToString(entity[attribute.Name]);
                }
                xmldoc.Save(filepath);
            }
        }

        void IDataSourceProvider<T>.Delete(T entity)
        {
            lock (lo)
            {
                var node = entitycollection.SelectSingleNode("Entity[@Identity='" + entity.Identity + "']");
                if (node != null)
                    entitycollection.RemoveChild(node);
                // The file is saved even when no element matched.
                xmldoc.Save(filepath);
            }
        }

        /// <summary>
        /// Builds new T instances from the in-memory document, not from the file, passing each
        /// value to the indexer as its attribute text.
        /// </summary>
        List<T> IDataSourceProvider<T>.GetList()
        {
            var list = new List<T>();
            var nodes = entitycollection.SelectNodes("Entity");
            foreach (XmlNode node in nodes)
            {
                T entity = new T();
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    entity[attribute.Name] = attribute.Value;
                }
                list.Add(entity);
            }
            return list;
        }
        #endregion
    }

    /// <summary>
    /// Settings read through BaseConfig for the provider's folder and file extension; the field
    /// initialisers give the defaults App_Data/xml_data/ and .xml.
    /// </summary>
    public class XmlStorageInfo : BaseInfo
    {
        private string _xmlfilepath = "App_Data/xml_data/";

        public string XmlFilePath
        {
            get { return _xmlfilepath; }
            set { _xmlfilepath = value; }
        }

        private string _xmlfileextensionname = ".xml";

        public string XmlFileExtensionName
        {
            get { return _xmlfileextensionname; }
            set { _xmlfileextensionname = value; }
        }
    }
}
