/*
 * Writes generated C# sources into the site's /Entity/ folder when the button is clicked.
 * CodeGenerator.GetCodes supplies a map from name to source text. Each entry becomes <name>.cs and
 * overwrites any file already there. On success an alert script is sent; if any step throws, only
 * the exception's message is written to the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using LORMEZA.CodeGenerator;

namespace Demo
{
    public class EntityGenerator : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button Button1;

        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder is created first because FileStream with FileMode.Create makes the
                // file but not missing directories.
                if (!Directory.Exists(Server.MapPath("/Entity/")))
                {
                    Directory.CreateDirectory(Server.MapPath("/Entity/"));
                }
                Dictionary<string, string> codes = LORMEZA.CodeGenerator.CodeGenerator.GetCodes();

                foreach (KeyValuePair<string, string> item in codes)
                {
                    using (FileStream fs = new FileStream(Server.MapPath("/Entity/" + item.Key + ".cs"), FileMode.Create, FileAccess.Write, FileShare.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                        {
                            sw.Write(item.Value);
                        }
                    }
                }
                Response.Write("<script>alert('生成成功！');</script>");
            }
            catch (Exception ee)
            {
                Response.Write(ee.Message);
            }
            
        }
    }
}
