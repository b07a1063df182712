/*
 * Root of the configuration chain: it reads a file path from the "MainConfigPath" app setting,
 * loads a list of name-to-path entries through JConfig, and lets the other config classes find
 * their own files by name.
 */
namespace Dranovio.ObriDor
{
    public class MainPathConfig
    {
        private static string j_configurl;

        private static JConfig<MainPathInfo> j_config = null;

        private static MainPathInfo j_configinfo = null;

        static MainPathConfig()
        {
            j_configurl = System.Configuration.ConfigurationManager.AppSettings["MainConfigPath"];
            j_config = JConfig<MainPathInfo>.Load(j_configurl);
            j_configinfo = j_config.ConfigInfo;
        }

        /// <summary>
        /// 通过文件名获取文件路径名
        /// </summary>
        public static string GetConfigPath(string configname)
        {
            // Scans in list order with a case-sensitive ordinal comparison; the first match wins
            // when names repeat, and an unknown name returns an empty string, not null.
            foreach (SingleMainPath smp in j_configinfo.ConfigInfo)
            {
                if (smp.ConfigName == configname)
                    return smp.ConfigFilePath;
            }
            return "";
        }
    }
}
