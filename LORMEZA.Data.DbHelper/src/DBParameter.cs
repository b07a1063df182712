using System.Data.Common;
using System.Data;
using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper
{
    /// <summary>
    /// 获取当前数据库访问支持的参数
    /// </summary>
    public class DBParameter
    {
        /// <summary>
        /// Parameters must come from the same configured provider that runs the commands, so they
        /// match its concrete parameter type.
        /// </summary>
        private static DBProvider dbhelp = ProviderFactory.DBProviderBuilder();
        /// <summary>
        /// 获取一个指定的参数类型，指定参数名，类型，大小，值
        /// </summary>
        /// <param name="pname">参数名</param>
        /// <param name="dtype">参数类型</param>
        /// <param name="size">参数大小</param>
        /// <param name="value">参数值</param>
        /// <returns>参数</returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, int size, object value)
        {
            
            // The name is passed through unchanged; any prefix it needs, such as the one
            // DbSymbol.ParameterSeparator reports, has to be included by the caller.
            return dbhelp.GetDbParameter(pname,dtype,size,value);
        }
        /// <summary>
        /// 获取一个指定的参数类型，指定参数名，类型，大小
        /// </summary>
        /// <param name="pname">参数名</param>
        /// <param name="dtype">参数类型</param>
        /// <param name="size">参数大小</param>
        /// <returns>参数</returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, int size)
        {
           
            // No value is given; this suits output parameters, where size limits the returned
            // data.
            return dbhelp.GetDbParameter(pname, dtype, size);
        }
        /// <summary>
        /// 获取一个指定的参数类型，指定参数名，类型，值
        /// </summary>
        /// <param name="pname">参数名</param>
        /// <param name="dtype">参数类型</param>
        /// <param name="value">参数值</param>
        /// <returns>参数</returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype, object value)
        {
            
            // No size is given, so sizing is left to the provider or to the driver's own rules for
            // the value.
            return dbhelp.GetDbParameter(pname,dtype,value);
        }
        /// <summary>
        /// 获取一个指定的参数类型，指定参数名，类型
        /// </summary>
        /// <param name="pname">参数名</param>
        /// <param name="dtype">参数类型</param>
        /// <returns>参数</returns>
        public static DbParameter GetDbParameter(string pname, DbType dtype)
        {
            return dbhelp.GetDbParameter(pname, dtype);
        }

        /// <summary>
        /// 获取多个参数
        /// </summary>
        /// <param name="count">多个数目</param>
        /// <returns>参数集合</returns>
        public static DbParameter[] GetDbParameters(int count)
        {
            
            // The count is passed straight to the provider; what a zero or negative value does is
            // up to it.
            return dbhelp.GetParameters(count);
        }
        /// <summary>
        /// 获取一个指定类型的参数
        /// </summary>
        /// <returns>参数</returns>
        public static DbParameter GetDbParameter()
        {
           
             // Returns a parameter with nothing set, to be filled in by the caller.
             return dbhelp.GetParameter();
        }
    }
}
