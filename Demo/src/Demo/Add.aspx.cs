/*
 * Web form that, when the button is clicked, builds an Entity.Client from the first-name and
 * last-name text boxes and passes it to Accesser<Entity.Client>.Add; page load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Demo
{
  public class Add : System.Web.UI.Page
  {
    protected HtmlForm form1;
    protected TextBox fname;
    protected TextBox lname;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
      Entity.Client client = new Entity.Client(fname.Text, lname.Text);
      LORMEZA.Data.Accesser<Entity.Client>.Add(client);
    }
  }
}
