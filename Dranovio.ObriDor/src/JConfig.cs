/*
 * Loads an XML file into a TConfigInfo object with XmlSerializer and keeps it current. Load
 * returns one shared instance per TConfigInfo type; its constructor reads the file at once and
 * starts a repeating 15-second timer. On each tick LoadConfig compares the file's last write time
 * and deserializes again only when the time changed, replacing the held object instead of updating
 * it. The path is mapped through the web server when a request context exists, otherwise against
 * the application base directory. Save writes ConfigInfo back to that same path.
 */
using System;
using System.IO;
using System.Timers;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace Dranovio.ObriDor
{
    /// <summary>
    /// 配置信息的基本类
    /// </summary>
    public class JConfig<TConfigInfo> where TConfigInfo : IInfo
    {
        private TConfigInfo j_configInfo;
        private string j_configFilePath;
        /// <summary>
        /// Last write time already loaded; any difference, earlier or later, counts as a change.
        /// </summary>
        private DateTime j_fileOldChange;
        /// <summary>
        /// Fires on a thread-pool thread, so reloads run at the same time as request code that
        /// reads ConfigInfo.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();

        private string j_configurl;
        
        /// <summary>
        /// Statics of a generic class are separate for each closed type, so each TConfigInfo gets
        /// one instance, and the URL from the first Load call decides which file that type reads.
        /// </summary>
        private static JConfig<TConfigInfo> j_config = null;


        private static readonly object lockobj = new object();


        /// <summary>
        /// A missing or malformed file makes DeserializeInfo throw here, so Load throws and
        /// j_config stays null for the next attempt.
        /// </summary>
        private JConfig(string ConfigUrl)
        {
            j_configurl = ConfigUrl;

            j_configInfo = LoadConfig(false);
            j_fileOldChange = File.GetLastWriteTime(ConfigFilePath);
            this.timer.Enabled = true;
            // 15 * 1000 = 15000 milliseconds between checks.
            this.timer.Interval = 15*1000;
            this.timer.AutoReset = true;
            this.timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            this.timer.Start();
        }

        /// <summary>
        /// 单例方式加载
        /// </summary>
        public static JConfig<TConfigInfo> Load(string ConfigUrl)
        {
            // Double-checked locking: the inner test stops two threads that both saw null from
            // each building an instance and starting a timer.
            if (j_config == null)
            {
                lock (lockobj)
                {
                    if (j_config == null)
                        j_config = new JConfig<TConfigInfo>(ConfigUrl);
                }
            }
            return j_config;
        }

        
        protected void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The return value is discarded; the reload acts only through j_configInfo.
            LoadConfig(true);
        }

        /// <summary>
        /// With checkTime false, the file is always parsed again; with true, it is parsed only
        /// after a write-time change. Both return the current object.
        /// </summary>
        protected TConfigInfo LoadConfig(bool checkTime)
        {
            if (checkTime)
            {
                DateTime newChange = File.GetLastWriteTime(ConfigFilePath);
                if (j_fileOldChange != newChange)
                {
                    // The new time is stored before parsing, so if parsing throws, the same write
                    // time is not tried again and the previous object stays in place.
                    j_fileOldChange = newChange;
                    // This assigns a new object; anyone holding the earlier one keeps seeing the
                    // old values.
                    j_configInfo = DeserializeInfo();
                }
            }
            else
            {
                j_configInfo = DeserializeInfo();
            }
            return j_configInfo;
        }


        /// <summary>
        /// Used only without an HttpContext; for example, "~/Config/db.config" becomes
        /// "Config\db.config" on Windows before ConfigFilePath joins it to the base directory.
        /// </summary>
        private string GetConfigPath()
        {
            // Drops the leading "~/" so the path is relative to the application base directory.
            return j_configurl.Replace("~/", "").Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 配置文档的路径
        /// </summary>
        private string ConfigFilePath
        {
            get
            {
                // Computed once and cached; the constructor is the first caller, so whether a
                // request context exists at that moment fixes the path for good.
                if (j_configFilePath == null)
                {
                    HttpContext currentContext = HttpContext.Current;
                    j_configFilePath = currentContext != null
                        ? currentContext.Server.MapPath(j_configurl)
                        : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GetConfigPath());
                }
                return j_configFilePath;
            }
        }


        /// <summary>
        /// 将配置信息反序列化为对象
        /// </summary>
        private TConfigInfo DeserializeInfo()
        {
            TConfigInfo info;
            FileStream fileStream = null;
            try
            {
                // FileShare.ReadWrite lets the file be read while another process still holds it
                // open for writing.
                fileStream = new FileStream(ConfigFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                
                XmlSerializer ser = new XmlSerializer(typeof(TConfigInfo));
                
                info = (TConfigInfo)ser.Deserialize(XmlReader.Create(fileStream));
            }
            catch (Exception e)
            {
                if (fileStream != null)
                    fileStream.Close();
                throw e;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return info;
        }

        /// <summary>
        /// 保存对应的xml文件
        /// </summary>
        public void Save()
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file. The new write time lets the timer
                // reload the file within about 15 seconds, which replaces ConfigInfo with a
                // freshly parsed object.
                fs = new FileStream(ConfigFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                
                XmlSerializer ser = new XmlSerializer(typeof (TConfigInfo));
                
                ser.Serialize(fs, ConfigInfo);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// The setter changes only the object in memory; nothing reaches the file until Save is
        /// called.
        /// </summary>
        public TConfigInfo ConfigInfo
        {
            get { return j_configInfo; }
            set { j_configInfo = value; }
        }

    }
}
