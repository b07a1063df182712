using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Demo
{
    public class deleteitem : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            LORMEZA.Data.Accesser<Entity.Client>.Delete(int.Parse(Request.QueryString["id"]));
            // Without a referrer (page opened directly) it goes to the client list.
            Response.Redirect(Request.UrlReferrer == null ? "Default.aspx" : Request.UrlReferrer.ToString());
        }
    }
}
