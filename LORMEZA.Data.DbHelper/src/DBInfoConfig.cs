/*
 * Exposes the DbInfo settings held by BaseConfig<DbInfo> as static properties. It splits the
 * provider setting, written as class name, comma, assembly name, into the two parts that
 * ProviderFactory loads.
 */
using System;
using LORMEZA.Config;

namespace LORMEZA.Data.DbHelper
{
  public   class DbInfoConfig:BaseConfig<DbInfo>
  {
      /// <summary>
      /// 数据库适配器
      /// </summary>
      public static string DbProvider
      {
          set
          {
              BaseConfig<DbInfo>.Info.DbProvider = value;
          }
          get
          {
              return BaseConfig<DbInfo>.Info.DbProvider;
          }

      }

      /// <summary>
      /// 数据库连接字符串
      /// </summary>
      public static string DbConnectString
      {
          set
          {
              BaseConfig<DbInfo>.Info.DbConnectString = value;
          }
          get
          {

              return BaseConfig<DbInfo>.Info.DbConnectString;
          }
      }
      private static string assemblypath = string.Empty;
      /// <summary>
      /// 程序集地址或名称
      /// </summary>
      public static string AssemblyPath
      {
          get
          {
              // The result is cached after the first read, so later sets of DbProvider leave it
              // unchanged. A setting with no comma makes index 1 throw IndexOutOfRangeException,
              // and spaces around the parts are not trimmed.
              if (assemblypath.Equals(string.Empty))
              {
                  assemblypath = DbProvider.Split(',')[1];
              }
              return assemblypath;
          }
      }
      private static string classname = string.Empty;
      /// <summary>
      /// 实现类名称
      /// </summary>
      public static string ClassName
      {
          get
          {
              // This uses the same caching. Element 0 is taken, so "MyProvider,MyAssembly" gives
              // MyProvider.
              if (classname.Equals(string.Empty))
              {
                  classname = DbProvider.Split(',')[0];
              }
              return classname;
          }
      }
  }
}
