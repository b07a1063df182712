/*
 * Exposes the database connection string and class name as static read-only properties, loaded
 * once from the file registered under "DBConfigPath" in the main path list.
 */
using System.Web;
using System.Xml.Serialization;

namespace Dranovio.ObriDor
{
    public class DBConfig
    {

           
            private static string j_configurl;

            private static JConfig<DBInfo> j_config = null;

            private static DBInfo j_configinfo = null;

            static DBConfig()
            {
            j_configurl = MainPathConfig.GetConfigPath("DBConfigPath");
            j_config = JConfig<DBInfo>.Load(j_configurl);
                // Keeps the object that exists at load time; both getters read through this
                // reference.
                j_configinfo = j_config.ConfigInfo;
            }

        public static string DbConnectString
        {
            get { return j_configinfo.DbConnectString; }
        }

        public static string DbClassName
        {
            get { return j_configinfo.DbClassName; }
        }
        
    }
}
