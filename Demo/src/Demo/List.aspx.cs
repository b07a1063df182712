/*
 * Shows every client in a grid and adds a client from two text boxes on submit. After adding, it
 * writes an alert and sends a script back to List.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Demo
{
  public class List : System.Web.UI.Page
  {
    protected HtmlForm form1;
    protected GridView GridView1;
    protected TextBox txt_fn;
    protected TextBox txt_ln;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
      // Rebinds on every request, postbacks included; on an add, this runs before the click
      // handler does.
      GridView1.DataSource = LORMEZA.Data.Accesser<Entity.Client>.List;
      GridView1.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
      LORMEZA.Data.Accesser<Entity.Client>.Add(new Entity.Client() { FirstName = txt_fn.Text, LastName = txt_ln.Text });
      Response.Write("<script>alert('添加成功！');</script>");
      // A script goes back to the list, after the alert; a redirect would drop the alert.
      DotNet.Common.JavaScript.GetJavaScriptMainBack("List.aspx");
    }
  }
}
