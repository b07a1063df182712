// Stand-in for the Ader TemplateEngine library, which no package registry serves. It renders what
// CodeGenerator asks of it: #name# and #name.Property# values, "##" as a plain '#', and
// <ad:foreach collection="#list#" var="item">...</ad:foreach> loops over a list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Ader.TemplateEngine
{
    public class TemplateManager
    {
        private static readonly Regex Loop = new Regex("<ad:foreach\\s+collection=\"#(?<list>[\\w.]+)#\"\\s+var=\"(?<var>\\w+)\"\\s*>(?<body>.*?)</ad:foreach>", RegexOptions.Singleline);
        private static readonly Regex Value = new Regex("#(?<expr>[\\w.]*)#");

        private readonly string template;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public TemplateManager(string template)
        {
            this.template = template;
        }

        public static TemplateManager FromFile(string path)
        {
            return new TemplateManager(File.ReadAllText(path));
        }

        public void SetValue(string name, object value)
        {
            values[name] = value;
        }

        public string Process()
        {
            return Render(template, values);
        }

        private static string Render(string text, Dictionary<string, object> scope)
        {
            StringBuilder result = new StringBuilder();
            int done = 0;
            foreach (Match loop in Loop.Matches(text))
            {
                result.Append(RenderValues(text.Substring(done, loop.Index - done), scope));
                foreach (object item in (IEnumerable)Evaluate(loop.Groups["list"].Value, scope))
                {
                    Dictionary<string, object> inner = new Dictionary<string, object>(scope);
                    inner[loop.Groups["var"].Value] = item;
                    result.Append(Render(loop.Groups["body"].Value, inner));
                }
                done = loop.Index + loop.Length;
            }
            result.Append(RenderValues(text.Substring(done), scope));
            return result.ToString();
        }

        private static string RenderValues(string text, Dictionary<string, object> scope)
        {
            return Value.Replace(text, m => m.Groups["expr"].Length == 0 ? "#" : Convert.ToString(Evaluate(m.Groups["expr"].Value, scope)));
        }

        private static object Evaluate(string expression, Dictionary<string, object> scope)
        {
            string[] parts = expression.Split('.');
            object value;
            if (!scope.TryGetValue(parts[0], out value))
                throw new ArgumentException("模板变量未定义: " + parts[0]);
            for (int i = 1; i < parts.Length && value != null; i++)
                value = value.GetType().GetProperty(parts[i]).GetValue(value, null);
            return value;
        }
    }
}
