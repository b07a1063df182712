/*
 * Helpers for the generator that capitalize a word's first letter, resolve a file path and map
 * .NET type names to C# keywords.
 */
using System;
using System.Web;
using System.IO;

namespace LORMEZA.CodeGenerator
{
    public class Utility
    {
        internal static string FirstLetterToUpper(string word)
        {
            // An empty word is returned unchanged; otherwise only the first character is
            // upper-cased, so "userName" becomes "UserName".
            if (word.Length > 0)
            {
                 string first = word.Substring(0, 1).ToUpper();
                 string other = word.Substring(1, word.Length - 1);
                return first + other;
            }
            else return word;
        }
        /// <summary>
        /// Takes an object array and passes on only the first argument's string form; an empty
        /// array or a null first item throws.
        /// </summary>
        public static object FirstLetterToUpper(params object[] args)
        {
            return FirstLetterToUpper(args[0].ToString());
        }
        public static string GetFullPath(string path)
        {
            // Paths containing "~/" go through the current request's MapPath and so need an HTTP
            // context; other paths are joined to the application base directory.
            if (path.Contains("~/"))
            {
                return HttpContext.Current.Server.MapPath(path);
            }
            else 
            { 
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
        }
        public static string FormatType(string type)
        {
            switch (type)
            {
                case "Double":
                    return "double";

                case "Float":
                    return "float";

                case "Byte":
                    return "byte";

                case "Object":
                    return "object";


                case "Boolean":
                    return "bool";

                case "Int64":
                    return "long";

                case "Int16":
                    return "short";

                case "Int32":
                    return "int";

                case "Byte[]":
                    return "byte[]";

                case "Decimal":
                    return "decimal";

                case "String":
                    return "string";

                // Unlisted names such as DateTime or Guid are returned as they are.
                default:
                    return type;
            }
        }
    }
}
