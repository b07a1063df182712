using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Web;

namespace SimpleWebHelper.Config
{
    internal class PathHelper
    {
        private static XmlDocument mainConfig;

        /// <summary>
        /// 将相对路径转换成绝对路径
        /// </summary>
        /// <param name="configurl">相对路径</param>
        /// <returns></returns>
        private static string GetAbsolutePathByConfigUrl(string configurl)
        {
            StringBuilder sb = new StringBuilder(configurl);
            // The builder is used only by the non-web branch; the web branch maps the untouched
            // URL. The leading "~/" is dropped so the path is relative to the base directory.
            sb.Replace("~/", "");
            sb.Replace('/', '\\');

            HttpContext context = HttpContext.Current;
            // With a request context, "~/" maps from the site root; otherwise paths are taken
            // relative to the application base directory.
            if (context != null)
            {
                return context.Server.MapPath(configurl);
            }
            else
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sb.ToString());
            }
        }

        /// <summary>
        /// 通过配置文件名，获取配置文件的绝对路径
        /// </summary>
        /// <param name="configName">配置文件名</param>
        /// <returns></returns>
        internal static string GetAbsolutePathByConfigName(string configName)
        {
            return GetAbsolutePathByConfigUrl(GetConfigPathByName(configName));
        }

        private static void LoadMainConfigFile()
        {
            string path = GetAbsolutePathByConfigUrl("~/LORMEZA.config");
            if (File.Exists(path))
            {
                // Loaded before it is shared, so another thread never reads a half-loaded file.
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                mainConfig = doc;
            }
            else
            {
                throw new ConfigFileNotFoundException("在根路径没有找到SWH.config。");
            }
        }

        /// <summary>
        /// The main file is read once and cached for the process, so edits to it need a restart.
        /// </summary>
        private static string GetConfigPathByName(string configName)
        {
            if (mainConfig == null)
            {
                LoadMainConfigFile();
            }

            // configName goes into the XPath unescaped, so it must contain no apostrophe; a name
            // with no matching Path entry gives null, and reading InnerText then throws
            // NullReferenceException.
            XmlNode thenode = mainConfig.SelectSingleNode("/ConfigPath/Path[@Name='" + configName + "']/@Value");
            return thenode.InnerText;
        }
    }
}
