using LORMEZA.Config;
using System.Data.Common;

namespace LORMEZA.Data.Helper
{
    /// <summary>
    /// 数据库节点
    /// </summary>
    public class DbInfo : BaseInfo
    {
        #region Field
        /// <summary>
        /// Both values stay null until configuration sets them.
        /// </summary>
        private string dbconnectstring;
        private string dbprovider;
        #endregion

        #region Properties
        /// <summary>
        /// 数据库的连接字符串,
        /// </summary>
        /// <value>The connection string.</value>
        public string DbConnectString
        {
            get { return dbconnectstring; }
            set { dbconnectstring = value; }
        }

        /// <summary>
        /// 数据库提供者的类型,
        /// <example>例如：LORMEZA.Data.Helper.Provider.MSSqlServerDBProvider,LORMEZA.Data.Helper.Provider.SqlServer</example>
        /// </summary>
        /// <value>The type of the provider.</value>
        public string DbProvider
        {
            // Expected format is "class,assembly". DbInfoConfig splits on the comma and joins the
            // parts to locate the provider type.
            get { return dbprovider; }
            set { dbprovider = value; }
        }
        #endregion
    }
}
