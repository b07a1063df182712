/*
 * Generates C# entity class source for each database table, keyed by table name. GetCodes gets the
 * table names and calls GetEntityCode for each table, which fills Entity.template with that
 * table's columns, typed through Utility.FormatType, and renders it with the template engine.
 */
using System.Collections.Generic;
using LORMEZA.Data.DbHelper;
using Ader.TemplateEngine;
using System.Data;

namespace LORMEZA.CodeGenerator
{
    public abstract class CodeGenerator
    {
        public static Dictionary<string, string> GetCodes()
        {
            string[] tableNames = DBGenerator.GetTableNames();
            var result = new Dictionary<string, string>();
            foreach (var name in tableNames)
            {
                // Add throws if a table name repeats.
                result.Add(name, GetEntityCode(name));
            }
            return result;
        }
        protected static string GetEntityCode(string tableName)
        {
            var columns = DBGenerator.GetColumns(tableName);
            if (columns.Count > 0)
            {
               var manager= TemplateManager.FromFile(Utility.GetFullPath("Entity.template"));
               var entity = new EntityClass();
               entity.ClassName = tableName;
               int i = 0;
               foreach (DataColumn dc in columns)
               {
                   // The first column is skipped, so a table with columns A, B and C yields
                   // variables for B and C only.
                   if (i > 0)
                       entity.AddVariable(Utility.FormatType(dc.DataType.Name), dc.ColumnName);
                   i++;
               }
               manager.SetValue("class", entity);
               manager.SetValue("Variables", entity.Variables);
               return manager.Process();
            }
            else return string.Empty;
            
        }

    }
}
