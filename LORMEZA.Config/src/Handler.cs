/*
 * Holds one loaded settings object per config type and keeps it in step with its XML file. The
 * private constructor loads the file and records its last write time. A repeating 1.5-second timer
 * compares that time on each tick and deserializes a fresh object when it differs, replacing the
 * held instance rather than updating it. Save writes the held object and records the new write
 * time so the timer skips it. One lock object per closed generic type guards creation, reloads and
 * saves.
 */
using System;
using System.Timers;
using System.IO;
using System.Xml.Serialization;

namespace LORMEZA.Config
{
    internal class Handler<TConfigInfo> where TConfigInfo : BaseInfo, new()
    {
        private TConfigInfo _configInfo;
        Timer timer = new Timer();
        private DateTime _fileOldChange;

        private Handler()
        {
            LoadConfig(false);
            // Recorded after the first load, so the first tick compares against this time and does
            // not reload the same content.
            _fileOldChange = File.GetLastWriteTime(_configInfo.ConfigPath);

            timer.Enabled = true;
            timer.Interval = 1500;//1.5秒
            timer.AutoReset = true; //一直执行
            timer.Elapsed += new ElapsedEventHandler(this.Timer_Elapsed);
            timer.Start();
        }

        private static Handler<TConfigInfo> _config = null;

        private static object lockobj = new object();

        /// <summary>
        /// Double-checked creation: the unlocked test skips the lock once the handler exists, and
        /// the locked test keeps two first callers from both building a handler, each with its own
        /// timer.
        /// </summary>
        internal static Handler<TConfigInfo> Instance()
        {
            if (_config == null)
            {
                lock (lockobj)
                {
                    if (_config == null)
                    {
                        _config = new Handler<TConfigInfo>();
                    }
                }
            }
            return _config;
        }

        protected void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; if the file fails to parse, the exception comes out of
            // the timer callback and the next tick tries again. Save and the reload take turns.
            lock (lockobj)
            {
                LoadConfig(true);
            }
        }

        protected void LoadConfig(bool checkTime)
        {
            // With checkTime false the file is read every time. With true, only a changed write
            // time triggers a read, in either direction, such as a restored older copy.
            if (checkTime)
            {
                DateTime fileChange = File.GetLastWriteTime(_configInfo.ConfigPath);
                if (_fileOldChange != fileChange)
                {
                    _configInfo = GetInfo();
                    // The time is stored only after GetInfo succeeds.
                    _fileOldChange = fileChange;
                }
            }
            else
                _configInfo = GetInfo();
        }

        private TConfigInfo GetInfo()
        {
            // The new instance is needed only for its ConfigPath. Constructing it also recreates a
            // default file if the file was deleted.
            TConfigInfo c = new TConfigInfo();
            FileStream fs = null;
            try
            {
                fs = new FileStream(c.ConfigPath, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                XmlSerializer xs = new XmlSerializer(typeof(TConfigInfo));
                c = (TConfigInfo)xs.Deserialize(fs);
            }
            catch (Exception ex)
            {
                if (fs != null)
                    fs.Close();
                throw ex;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return c;
        }

        internal void Save()
        {
            lock (lockobj)
            {
                FileStream fs = null;
                try
                {
                    // FileMode.Create truncates the file; its new write time is kept below, so the
                    // timer does not reload what was just saved and the instance callers hold stays.
                    fs = new FileStream(_configInfo.ConfigPath, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                    XmlSerializer xs = new XmlSerializer(typeof(TConfigInfo));
                    xs.Serialize(fs, this._configInfo);
                }
                catch (FileNotFoundException)
                {
                    throw new FileNotFoundException(_configInfo.GetType().Name + "的配置文件路径" + _configInfo.ConfigPath + "不正确。");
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
                // Read after the stream closes, so the recorded time matches the finished write.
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
