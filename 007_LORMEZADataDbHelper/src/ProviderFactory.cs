using System;
using LORMEZA.Config;
using LORMEZA.Data.DbHelper;
using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper
{
   internal  class ProviderFactory
    {

       internal static DBProvider DBProviderBulider()
       {
           // Loads AssemblyPath and builds the type named "AssemblyPath.ClassName", so the class
           // must sit in a namespace equal to the assembly name. A type that is not a DBProvider
           // gives null here, not an exception.
           return System.Activator.CreateInstance(DbInfoConfig.AssemblyPath, DbInfoConfig.AssemblyPath+ "." +DbInfoConfig.ClassName).Unwrap() as DBProvider;
           
        }

       internal static IGeneratecodeable IGeneratecodeableBulider()
       {
           object dbprovider= System.Activator.CreateInstance(DbInfoConfig.AssemblyPath,DbInfoConfig.AssemblyPath + "." + DbInfoConfig.ClassName).Unwrap();
           // CreateInstance throws when loading fails, so a null check here does not cover a
           // provider without code generation support; the cast below then returns null.
           if (dbprovider != null)
           {
               return dbprovider as IGeneratecodeable;
           }
           else
           {
               throw new NotImplementedException("此数据库不支持代码生成！");
           }
       }
    }
}
