/*
 * Turns config names into absolute file paths through an index file, LORMEZA.config, at the
 * application root. A name is looked up as a Path element in that index. If it is absent, an entry
 * pointing to ~/Config/<name>.config is added and the index is saved, so later runs reuse it and a
 * hand edit can map the name elsewhere. App-relative URLs resolve through MapPath inside a web
 * request and against the AppDomain base directory otherwise.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace LORMEZA.Config
{
    public class PathHelper
    {
        public static string GetAbsolutePathByConfigUrl(string configurl)
        {
            StringBuilder sb = new StringBuilder(configurl);
            // The leading "~/" is dropped so Path.Combine treats "~/Config/X.config" as a relative
            // path under the base directory, the same file that MapPath gives in a request.
            sb.Replace("~/", "");

            // Only the non-request branch uses this; for example "~/Config/A.config" becomes
            // "Config\A.config".
            sb.Replace('/', '\\');

            HttpContext context = HttpContext.Current;

            if (context == null)
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sb.ToString());

            // MapPath gets the original URL, not the edited builder.
            return context.Server.MapPath(configurl);
        }

        internal static string GetAbsolutePathByConfigName(string configName)
        {
            return GetAbsolutePathByConfigUrl(GetConfigPathByName(configName));
        }

        private static XmlDocument mainConfig;

        private static void LoadMainConfigFile()
        {
            string mainConfigPath = GetAbsolutePathByConfigUrl("~/LORMEZA.config");
            // A missing index is created with an empty ConfigPath root, to which entries are
            // appended.
            if (!File.Exists(mainConfigPath))
            {
                using (FileStream fs = File.Create(mainConfigPath))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        sw.Write(GenerateBaseXml());
                        sw.Flush();
                    }
                }
            }

            // Loaded before it is shared, so another thread never reads a half-loaded file.
            XmlDocument doc = new XmlDocument();
            doc.Load(mainConfigPath);
            mainConfig = doc;
        }

        private static string GenerateBaseXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            sb.AppendLine("<ConfigPath></ConfigPath>");

            return sb.ToString();
        }

        private static string GetConfigPathByName(string configName)
        {
            if (mainConfig == null)
            {
                LoadMainConfigFile();
            }

            string xmlPath = "/ConfigPath/Path[@Name='" + configName + "']/@Value";
            XmlNode xmln = mainConfig.SelectSingleNode(xmlPath);

            if (xmln == null)
            {
                XmlElement xe = mainConfig.CreateElement("Path");

                XmlAttribute xan = mainConfig.CreateAttribute("Name");
                xan.Value = configName;
                xe.Attributes.Append(xan);

                XmlAttribute xav = mainConfig.CreateAttribute("Value");
                xav.Value = "~/Config/" + configName + ".config";
                xe.Attributes.Append(xav);

                // In the generated file LastChild is the ConfigPath root element, since the XML
                // declaration comes first.
                mainConfig.LastChild.AppendChild(xe);

                mainConfig.Save(GetAbsolutePathByConfigUrl("~/LORMEZA.config"));
            }
            // Queried again after a possible insert; the InnerText of the Value attribute is the
            // app-relative URL.
            return mainConfig.SelectSingleNode(xmlPath).InnerText;
        }
    }
}
