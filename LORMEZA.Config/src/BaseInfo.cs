/*
 * Base class for settings types stored as XML. Each derived type finds its file path by its own
 * type name. On construction it writes itself, with default values, to that path when the file
 * does not yet exist. Handler creates a fresh instance before every load, so each load also passes
 * through this check.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace LORMEZA.Config
{
    public abstract class BaseInfo
    {
        private string configpath;

        public string ConfigPath
        {
            get { return configpath; }
        }

        /// <summary>
        /// Virtual, yet called from the base constructor, so an override runs before the derived
        /// class's own constructor body.
        /// </summary>
        public virtual string GetConfigPath()
        {
            return PathHelper.GetAbsolutePathByConfigName(this.GetType().Name);
        }

        protected BaseInfo()
        {
            configpath = GetConfigPath();

            //如果文件不存在才保存
            if (!File.Exists(ConfigPath))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(configpath, FileMode.Create, System.IO.FileAccess.Write, FileShare.ReadWrite);
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(fs, this);
                }
                catch (FileNotFoundException)
                {
                    throw new FileNotFoundException(this.GetType().Name + "的配置文件路径" + ConfigPath + "不正确。");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
        }
    }
}
