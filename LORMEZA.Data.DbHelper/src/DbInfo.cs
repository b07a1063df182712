/*
 * Holds the connection string and provider setting as plain get/set pairs that DbInfoConfig reads
 * through BaseConfig<DbInfo>.Info.
 */
using LORMEZA.Config;

namespace LORMEZA.Data.DbHelper
{
   public class DbInfo:BaseInfo
    {
       private string dbconnectstring;
       private string dbprovider;

       public string DbConnectString
       {
           get
           {
               return dbconnectstring;
           }
           set
           {
               dbconnectstring=value;
           }
       }

       /// <summary>
       /// Expected as class name, comma, assembly name.
       /// </summary>
       public string DbProvider
       {
           get
           {
               return dbprovider;
           }
           set
           {
               dbprovider=value;
           }
       }

    }
}
