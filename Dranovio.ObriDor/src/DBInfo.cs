/*
 * Carries the database connection string and class name that DBConfig loads; XmlSerializer needs
 * the public setters to fill them, and each field stays null until deserialization sets it.
 */
using System;

namespace Dranovio.ObriDor
{
    /// <summary>
    /// 数据库连接信息
    /// </summary>
    [Serializable]
    public class DBInfo:IInfo
    {
        private string j_dbConnectString;
        private string j_dbclassname;

        /// <summary>
        /// 数据库连接的字符串
        /// </summary>
        public string DbConnectString
        {
            get { return j_dbConnectString; }
            set { j_dbConnectString = value; }
        }

        /// <summary>
        /// 创建的类名称
        /// </summary>
        public string DbClassName
        {
            get { return j_dbclassname; }
            set { j_dbclassname = value; }
        }
    }
}
