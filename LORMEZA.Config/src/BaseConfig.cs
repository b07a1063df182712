/*
 * Gives each config type a static access point: the first use builds the shared Handler, Info
 * returns its current instance (replaced when the file changes), and Save writes it back.
 */
namespace LORMEZA.Config
{
    public class BaseConfig<TConfigInfo> where TConfigInfo : BaseInfo, new()
    {
        static BaseConfig()
        {
            j_config = null;
            // Constructing an instance writes a default file if none exists.
            j_configinfo = new TConfigInfo();
            j_config = Handler<TConfigInfo>.Instance();
        }

        private static Handler<TConfigInfo> j_config;
        private static TConfigInfo j_configinfo;

        public static TConfigInfo Info
        {
            get
            {
                return j_config.ConfigInfo;
            }
        }

        public static void Save()
        {
            j_config.Save();
        }
    }
}
