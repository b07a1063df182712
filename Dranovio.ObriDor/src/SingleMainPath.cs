/*
 * One entry of the main path list: ConfigName is the key passed to MainPathConfig.GetConfigPath,
 * and ConfigFilePath is the value it returns, which is then handed to JConfig.Load.
 */
using System;

namespace Dranovio.ObriDor
{
    [Serializable]
    public class SingleMainPath
    {
        private string j_configname;
        private string j_configfilepath;
        public string ConfigFilePath
        {
            get { return j_configfilepath; }
            set { j_configfilepath = value; }
        }
        public string ConfigName
        {
            get { return j_configname; }
            set { j_configname = value; }
        }
    }
}
