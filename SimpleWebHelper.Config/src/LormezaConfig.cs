/*
 * Loads an XML settings object for each BaseInfo subclass, keeps it current while the program
 * runs, and writes it back on request. Each BaseInfo instance resolves its own file path when it
 * is constructed, through PathHelper and the class name. The first use of BaseConfig<T> creates
 * one Handler<T>, which deserializes the file and records its last write time. A 1500 ms timer
 * then reloads the file whenever that write time changes. Save serializes the current object and
 * records the new write time, under the same lock as the reload.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Timers;
using System.Threading;

namespace SimpleWebHelper.Config
{
    /// <summary>
    /// Derives from FileNotFoundException, so a catch for FileNotFoundException also catches it.
    /// </summary>
    public class ConfigFileNotFoundException : FileNotFoundException
    {
        public ConfigFileNotFoundException()
            : base()
        { }

        public ConfigFileNotFoundException(string text)
            : base(text)
        { }
    }

    public abstract class BaseInfo
    {
        private string configpath;

        public string ConfigPath
        {
            get
            {
                return this.configpath;
            }
        }

        /// <summary>
        /// The default looks up an entry whose Name is the runtime class name, so a subclass
        /// SiteInfo reads the entry Name='SiteInfo'.
        /// </summary>
        public virtual string GetConfigPath()
        {
            return PathHelper.GetAbsolutePathByConfigName(this.GetType().Name);
        }

        protected BaseInfo()
        {
            // The path is resolved on every construction, including each object the XmlSerializer
            // creates during a reload.
            this.configpath = this.GetConfigPath();
        }
    }

    /// <summary>
    /// 配置文件的公共处理类
    /// </summary>
    public class BaseConfig<TConfigInfo>
        where TConfigInfo : BaseInfo, new()
    {
        private static Handler<TConfigInfo> j_config = null;
        private static TConfigInfo j_configinfo = null;

        /// <summary>
        /// Runs once for each closed type TConfigInfo, so each settings class gets its own Handler.
        /// If loading throws here, the caller sees a TypeInitializationException.
        /// </summary>
        static BaseConfig()
        {
            j_config = null;
            j_configinfo = new TConfigInfo();
            j_config = Handler<TConfigInfo>.Instance();
        }

        /// <summary>
        /// 获取配置文件参数类
        /// </summary>
        public static TConfigInfo Info
        {
            get
            {
                // A reload replaces this object, so a reference taken earlier stays the old one,
                // and changes made to it are not saved.
                return j_config.ConfigInfo;
            }
        }

        /// <summary>
        /// 保存配置文件数据
        /// </summary>
        public static void Save()
        {
            j_config.Save();
        }
    }

    /// <summary>
    /// Config方法类
    /// </summary>
    internal class Handler<TConfigInfo>
        where TConfigInfo : BaseInfo, new()
    {
        /// <summary>
        /// Static fields of a generic class are separate for each TConfigInfo, so this holds one
        /// instance per settings type.
        /// </summary>
        static Handler<TConfigInfo> _config = null;
        static object lockobj = new object();

        /// <summary>
        /// 配置文件信息
        /// </summary>
        TConfigInfo _configInfo;

        /// <summary>
        /// 记录加载时间
        /// </summary>
        DateTime _fileOldChange;

        /// <summary>
        /// 构造函数
        /// </summary>
        private Handler()
        {
            // No write time has been recorded yet, so the file is loaded unconditionally.
            LoadConfig(false);

            //获取加载时间
            _fileOldChange = File.GetLastWriteTime(_configInfo.ConfigPath);

            timer.Enabled = true;
            timer.Interval = 1500;
            timer.AutoReset = true;//设置是执行一次（false）还是一直执行(true)；
            // The handler runs on a thread-pool thread, concurrently with callers reading Info.
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            timer.Start();
        }

        /// <summary>
        /// 单例模式，不会重复加载xml
        /// </summary>
        /// <returns></returns>
        internal static Handler<TConfigInfo> Instance()
        {
            // Double-checked locking. The same lockobj also serializes reloads and saves.
            if (_config == null)
            {
                lock (lockobj)
                {
                    if (_config == null)
                        _config = new Handler<TConfigInfo>();
                }
            }
            return _config;
        }

        /// <summary>
        /// 定时加载设置,检查文件是否有更改
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">Elapsed 事件的 ElapsedTime 值是计时器开始的时间。</param>
        protected void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Save and the reload take turns.
            lock (lockobj)
            {
                LoadConfig(true);
            }
        }

        System.Timers.Timer timer = new System.Timers.Timer();


        /// <summary>
        /// 加载信息
        /// </summary>
        /// <param name="checkTime">是否检查文件修改时间</param>
        protected void LoadConfig(bool checkTime)
        {
            // Reloads only when the write time differs from the one recorded. After Save records
            // its own write time, the next tick finds the two equal and skips the reload.
            if (checkTime)
            {
                DateTime time = File.GetLastWriteTime(_configInfo.ConfigPath);
                if (_fileOldChange != time)
                {
                    _configInfo = GetInfo();
                    _fileOldChange = time;
                }
            }
            else
                _configInfo = GetInfo();
        }

        /// <summary>
        /// 获取配置文件信息
        /// </summary>
        /// <returns>返回配置文件参数类</returns>
        private TConfigInfo GetInfo()
        {
            // This object serves only to supply ConfigPath. The deserialized object replaces it.
            TConfigInfo _configInfo = new TConfigInfo();
            FileStream fs = null;
            try
            {
                // FileShare.ReadWrite allows the open even while another handle is writing the
                // file.
                fs = new FileStream(_configInfo.ConfigPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer _XmlSerializer = new XmlSerializer(typeof(TConfigInfo));
                _configInfo = (TConfigInfo)_XmlSerializer.Deserialize(fs);
            }
            catch (Exception ex)
            {
                if (fs != null) fs.Close();
                throw ex;
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            return _configInfo;
        }

        /// <summary>
        /// 保存配置文件信息
        /// </summary>
        internal void Save()
        {
            // Holding the lock keeps a timer reload from swapping _configInfo in the middle of the
            // write.
            lock (lockobj)
            {
                FileStream fs = null;
                try
                {
                    // FileMode.Create truncates the file before writing; its new write time is kept
                    // below, so the timer does not reload what was just saved.
                    fs = new FileStream(_configInfo.ConfigPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    XmlSerializer _XmlSerializer = new XmlSerializer(typeof(TConfigInfo));
                    _XmlSerializer.Serialize(fs, _configInfo);
                }
                catch (FileNotFoundException)
                {
                    // The message combines the type name with the resolved path.
                    throw new ConfigFileNotFoundException(_configInfo.GetType().Name + "的配置文件路径" + _configInfo.ConfigPath + "不正确。");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
                // Taken after the stream is closed, so the recorded time matches the final write.
                _fileOldChange = File.GetLastWriteTime(_configInfo.ConfigPath);
            }
        }

        internal TConfigInfo ConfigInfo
        {
            get { return _configInfo; }
            set { _configInfo = value; }
        }
    }
}
