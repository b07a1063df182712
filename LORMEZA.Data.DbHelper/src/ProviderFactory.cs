/*
 * Loads the provider class named in configuration by reflection, creating a new instance on every
 * call.
 */
using System;
using LORMEZA.Config;
using LORMEZA.Data.DbHelper;
using LORMEZA.Data.DbHelper.Provider;

namespace LORMEZA.Data.DbHelper
{
   internal  class ProviderFactory
    {

       internal static DBProvider DBProviderBuilder()
       {
           // For ClassName MyProvider and AssemblyPath MyAssembly, this creates
           // MyAssembly.MyProvider from assembly MyAssembly. If that type is not a DBProvider, the
           // result is null rather than an exception.
           return System.Activator.CreateInstance(DbInfoConfig.AssemblyPath, DbInfoConfig.AssemblyPath+ "." +DbInfoConfig.ClassName).Unwrap() as DBProvider;
           
        }

       internal static IGeneratecodeable IGeneratecodeableBuilder()
       {
           object dbprovider= System.Activator.CreateInstance(DbInfoConfig.AssemblyPath,DbInfoConfig.AssemblyPath + "." + DbInfoConfig.ClassName).Unwrap();
           // A provider without code generation support is refused here, not handed on as null.
           if (dbprovider is IGeneratecodeable)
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
