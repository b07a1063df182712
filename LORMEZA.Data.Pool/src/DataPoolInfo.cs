/*
 * Holds the provider setting that DataPoolInfoConfig reads: a class name and an assembly path
 * separated by a comma.
 */
using LORMEZA.Config;

namespace LORMEZA.Data.Pool
{
    /// <summary>
    /// 连接池配置信息
    /// </summary>
    public class DataPoolInfo : BaseInfo
    {
        #region 数据缓冲池配置参数

        private string _provider;

        /// <summary>
        /// 数据提供者
        /// </summary>
        public string Provider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        #endregion
    }
}
