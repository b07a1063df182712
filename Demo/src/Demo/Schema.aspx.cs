/*
 * Shows the database connection's schema metadata in a grid. It opens a connection from
 * DBConnection and calls GetSchema with no arguments, which returns the metadata collections
 * table. The using block disposes the connection before binding.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LORMEZA.Data.DbHelper;
using System.Data;

namespace Demo
{
    public class Schema : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt;
            using (var connection = DBConnection.GetDbConnection())
            {
                connection.Open();
                dt = connection.GetSchema();
            }

            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

    }
}
