/*
 * Exposes the cache settings as static read-only properties. The static constructor looks up the
 * file path registered under "CachePath" in the main path list, loads that file through JConfig,
 * and keeps the resulting CacheInfo for the getters.
 */
using System.Timers;

namespace Dranovio.ObriDor
{
    public class CacheConfig
    {
        private readonly static string j_configurl;

        private readonly static JConfig<CacheInfo> j_config;

        private readonly static CacheInfo j_configinfo;

        static CacheConfig()
        {
            j_configurl = MainPathConfig.GetConfigPath("CachePath");
            j_config = JConfig<CacheInfo>.Load(j_configurl);
            j_configinfo = j_config.ConfigInfo;
        }

        public static string AssemblyName
        {
            get
            {
                return j_configinfo.AssemblyName;
            }
        }

        public static string ClassName
        {
            get
            {
                return j_configinfo.ClassName;
            }
        }
    }
}
