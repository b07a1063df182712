/*
 * Generates, and reads back, an XML file holding four SQL statements for every user table in the
 * database. BuildAll lists tables of type 'U' from sysobjects and adds a named TableSql element
 * for each one. BuildTable then reads that table's column names and writes its SelectSql,
 * InsertSql, UpdateSql and DeleteSql text, and Save writes the document to disk. LoadXml turns
 * such a file into TableSql objects. The static document and root node are shared by every call,
 * so BuildAll must run before Save, and a LoadXml replaces whatever was built.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.Text;
using Dranovio.DBHelper;

namespace Collections
{
    /// <summary>
    /// OperateXml 的摘要说明
    /// </summary>
    public class OperateXml
    {
        private static XmlDocument xmldoc = new XmlDocument();
        private static XmlNode rootnode;
        /// <summary>
        /// 创建新xml
        /// </summary>
        public static void BuildAll()
        {
            // Starts from an empty document, so a second build or a build after LoadXml works.
            xmldoc.RemoveAll();
            xmldoc.PreserveWhitespace = false;//自动删除空白文本
            XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.AppendChild(xmldecl);
            rootnode = xmldoc.CreateNode(XmlNodeType.Element, "AllTableSql", "");
            xmldoc.AppendChild(rootnode);
            // Column 0 of a sysobjects row is the object name, which becomes both the name
            // attribute and the table that BuildTable queries.
            System.Data.DataTable table= DBContext.ExecuteDataSet("select * from  sysobjects where type='U'").Tables[0];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                XmlNode tablesqlnode = xmldoc.CreateNode(XmlNodeType.Element, "TableSql", "");
                XmlAttribute attr = xmldoc.CreateAttribute("name");
                attr.Value = Convert.ToString(table.Rows[i][0]);
                tablesqlnode.Attributes.SetNamedItem(attr);
                rootnode.AppendChild(tablesqlnode);
                BuildTable(Convert.ToString(table.Rows[i][0]),tablesqlnode);
            }
        }
        //创建表的四条SQL
        private static void BuildTable(string tablename,XmlNode tablenode)
        {
            XmlNode insertsql = xmldoc.CreateNode(XmlNodeType.Element, "InsertSql", "");
            XmlNode selectsql = xmldoc.CreateNode(XmlNodeType.Element, "SelectSql", "");
            XmlNode updatesql = xmldoc.CreateNode(XmlNodeType.Element, "UpdateSql", "");
            XmlNode deletesql = xmldoc.CreateNode(XmlNodeType.Element, "DeleteSql", "");
            StringBuilder x = new StringBuilder();
            StringBuilder y = new StringBuilder();
            StringBuilder z = new StringBuilder();
            StringBuilder a = new StringBuilder();
            StringBuilder d = new StringBuilder("Delete From [" + tablename + "] Where Id=@Id");
            // TOP 1 is enough because only the column names from the reader are used, never the
            // row data.
            string tmpsql=string.Format("Select TOP 1 * FROM [{0}]",tablename);
            System.Data.Common.DbDataReader reader = DBContext.ExecuteReader(tmpsql);
            // Starting at 1 leaves the first column out of the insert and update lists, while the
            // statements find rows by Id, so each table is expected to lead with its Id key. The
            // select loop below starts at 0 and keeps that column.
            for (int i = 1; i < reader.FieldCount; i++)
            {
                x.Append("[" + reader.GetName(i) + "],");
                y.Append("@" + reader.GetName(i) + ",");
                a.Append("[" + reader.GetName(i) + "]=@" + reader.GetName(i)+",");
            }
            for (int i = 0;  i < reader.FieldCount; i++)
            {
                z.Append("[" + reader.GetName(i) + "],");
            }
            reader.Close();
            // Each list ends with a comma that is cut here. For columns Id, Name, Price the insert
            // becomes Insert Into [T] ([Name],[Price]) Values (@Name,@Price);SELECT @@IDENTITY and
            // the update becomes Set [Name]=@Name,[Price]=@Price. A table with a single column
            // leaves x empty, and Remove(-1, 1) then throws.
            x.Remove(x.Length - 1, 1);
            y.Remove(y.Length - 1, 1);
            z.Remove(z.Length - 1, 1);
            a.Remove(a.Length - 1, 1);
            insertsql.InnerText = "Insert Into [" + tablename + "] (" + x.ToString() + ") Values (" + y.ToString() + ");SELECT @@IDENTITY";
            selectsql.InnerText = "Select " + z.ToString() + " From [" + tablename + "] Order By Id Desc";
            updatesql.InnerText = "Update [" + tablename + "] Set " + a.ToString() + " Where Id=@Id";
            deletesql.InnerText = d.ToString();
            tablenode.AppendChild(selectsql);
            tablenode.AppendChild(insertsql);
            tablenode.AppendChild(updatesql);
            tablenode.AppendChild(deletesql);
        }
        /// <summary>
        /// 保存XML
        /// </summary>
        public static void Save(string path)
        {
            xmldoc.Save(path);
        }
        internal static SqlTableList LoadXml(string path)
        {
            SqlTableList list = SqlTableList.GetSqlTableList();
            // With no resolver, the parser does not fetch external DTDs or entities that the file
            // refers to.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            rootnode = xmldoc.SelectSingleNode("/AllTableSql");
            XmlNodeList xnl = rootnode.ChildNodes;
            foreach (XmlNode xn in xnl)
            {
                // An element without a name attribute makes this lookup return null and throw on
                // .Value.
                TableSql t = new TableSql(xn.Attributes["name"].Value);
                XmlNodeList xxnl = xn.ChildNodes;
                foreach (XmlNode xnn in xxnl)
                {
                    // Each child's element name, such as InsertSql, becomes the key in the
                    // TableSql indexer, and its text becomes the SQL.
                    t[xnn.Name] = xnn.InnerText;
                }
                list[t.TableName] = t;
            }
            return list;
        }
    }
}
