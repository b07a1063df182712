/*
 * Keeps SQL text in memory in two levels of Hashtable: SqlTableList maps a table name to a
 * TableSql, and each TableSql maps a statement name to its SQL string. SqlTableList is one shared
 * instance, reached through GetSqlTableList or through SqlStatement, which on first use fills it
 * from the XML file named by the SqlConfigPath app setting.
 */
using System.Collections.Generic;
namespace Collections
{
	/// <summary>
	/// 已表名为键值的Sqltable
	/// </summary>
	internal class TableSql
	{
		/// <summary>
		/// 查询表名
		/// </summary>
		string tablename;
		public string TableName
		{
			get { return tablename; }
			set { tablename = value; }
		}
		System.Collections.Hashtable stable = new System.Collections.Hashtable();
		public TableSql() { }
		public TableSql(string tablename)
		{
			this.tablename = tablename;
		}
		public string this[string sqlname]
		{
			get
			{
				// A missing name makes the Hashtable return null, so ToString throws
				// NullReferenceException here.
				return stable[sqlname].ToString();
			}
			set
			{
				stable[sqlname] = value;
			}
		}
		public void Delete(string sqlname)
		{
			stable.Remove(sqlname);
		}
		public void DeleteAll()
		{
			stable.Clear();
		}
	}

	/// <summary>
	/// 已数据库表名为键值的SqlTable,单利类
	/// </summary>
	internal class SqlTableList
	{
		static SqlTableList sqlrl;
		System.Collections.Hashtable sqltable = new System.Collections.Hashtable();
		private SqlTableList() { }

		//获取对象的单列方法
		public static SqlTableList GetSqlTableList()
		{
			// Double-checked locking: the outer test skips the lock once the instance exists, and
			// the inner test stops two threads that both passed the outer test from each creating
			// an instance.
			if (sqlrl == null)
			{
				lock (syncRoot)
				{
					if (sqlrl == null)
					{
						sqlrl = new SqlTableList();
					}
				}
			}

			return sqlrl;
		}
		public TableSql this[string tablename]
		{
			get
			{
				// The as cast yields null both for a missing table name and for a stored value
				// that is not a TableSql.
				return sqltable[tablename] as TableSql;
			}
			set
			{
				sqltable[tablename] = value;
			}
		}
		public void Delete(string tablename)
		{
			sqltable.Remove(tablename);
		}
		public void DeleteAll()
		{
			sqltable.Clear();
		}

		/// <summary>
		/// 获取SQL语句
		/// </summary>
		public static SqlTableList SqlStatement
		{
			get
			{
                // Loading happens only while sqlrl is null, so if GetSqlTableList ran first, the
                // empty instance it made is returned and the XML is never read. The path is
                // resolved through HttpContext.Current, so this needs an active web request.
                if (sqlrl == null)
                    sqlrl = OperateXml.LoadXml(System.Web.HttpContext.Current.Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["SqlConfigPath"]));
				return sqlrl;
			}
		}
		static readonly object syncRoot = new object();
	}
}
