/*
 * Parses a fixed XML book list and collects every Book Id attribute as an int. It writes the ids
 * twice, first in document order and then sorted ascending. It then sets Value and Name on the
 * TestInfo config, saves it, and writes Value back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using LORMEZA.Config;

namespace Demo
{
  public class Xml : System.Web.UI.Page
  {
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
      string xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Books><Book Id=\"145\" Name=\"ghdfgdy\" /><Book Id=\"23\" Name=\"fgh\" /><Book Id=\"6\" Name=\"ghdfgjgdy\" /><Book Id=\"11\" Name=\"hjk\" /><Book Id=\"24\" Name=\"yif\" /></Books>";

      XmlDocument doc = new XmlDocument();

      doc.LoadXml(xml);

      // The XPath selects attribute nodes, so each node's Value is the Id text.
      XmlNodeList l = doc.SelectNodes("/Books/Book/@Id");
      List<int> i = new List<int>();
      foreach (XmlNode n in l)
      {
        i.Add(int.Parse(n.Value));
      }

      //未排序
      i.ForEach(a => Response.Write(a + "<br />"));
      //已排序
      i.Sort();
      i.ForEach(a => Response.Write(a + "<br />"));

      BaseConfig<TestInfo>.Info.Value = "dfgdfg";
      BaseConfig<TestInfo>.Info.Name = "name";
      BaseConfig<TestInfo>.Save();
      Response.Write(BaseConfig<TestInfo>.Info.Value);
    }
  }
}
