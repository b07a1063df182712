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
            Response.Redirect(Request.UrlReferrer.ToString());
        }
    }
}
