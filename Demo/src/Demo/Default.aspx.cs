/*
 * Lists clients in a paged repeater and adds or edits them from two validated text boxes. On first
 * load the full client list is sorted, its count goes to the pager, and the repeater is bound to
 * the pager's slice for the current page; a config Name is also set, saved and written out. The
 * hidden field hfd picks the action on submit: "-1" adds, and any other value is the Identity of
 * the client to update.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LORMEZA.ParameterValidate;
using DotNet.Common;
using LORMEZA.Config;

namespace Demo
{
  public class Default : System.Web.UI.Page
  {
    protected HtmlForm form1;
    protected Repeater Repeater1;
    protected Dranovio.DranovioPager DranovioPager1;
    protected TextBox txt_fn;
    protected TextBox txt_ln;
    protected Button Button1;
    protected HiddenField hfd;
    protected Button Button2;

    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        List<Entity.Client> l = LORMEZA.Data.Accesser<Entity.Client>.List;
        //为了排序
        l.Sort();
        //为了分页
        this.DranovioPager1.AllCount = l.Count;
        // This runs after AllCount is set because building the pager's Source reads CurrentPage,
        // which checks against TotalPage, and TotalPage is cached from AllCount on its first read.
        this.DranovioPager1.SetDataSource<Entity.Client>(l);
        //分页后数据源
        this.Repeater1.DataSource = DranovioPager1.GetSource<Entity.Client>();
        Repeater1.DataBind();

        BaseConfig<ConfigTestInfo>.Info.Name = "dfgdfg";
        BaseConfig<ConfigTestInfo>.Save();
        Response.Write(BaseConfig<ConfigTestInfo>.Info.Name);
      }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
      Button btn = sender as Button;

      //参数校验
      ParameterValidate fn = ParameterValidate.Create(txt_fn.Text).IsNotNullOrEmpty("姓不能为空").IsNumber().LengthIsSpecified(6);
      ParameterValidate ln = ParameterValidate.Create(txt_ln.Text).IsNotNullOrEmpty("名不能为空").IsNumber().LengthIsSpecified(6);

      // ShowResultOnWeb on ln runs only when fn's returns true, because && short-circuits.
      if (fn.ShowResultOnWeb() && ln.ShowResultOnWeb())
      {
        if (hfd.Value.Equals("-1"))
        {
          LORMEZA.Data.Accesser<Entity.Client>.Add(new Entity.Client() { FirstName = txt_fn.Text, LastName = txt_ln.Text });
        }
        else
        {
          //取出将要修改的实体
          Entity.Client client = LORMEZA.Data.Accesser<Entity.Client>.List.Find(c => c.Identity.ToString().Equals(hfd.Value));

          client.FirstName = txt_fn.Text;
          client.LastName = txt_ln.Text;

          LORMEZA.Data.Accesser<Entity.Client>.Update(client);

          // Restoring the button text and setting hfd back to "-1" makes the next submit add
          // instead of update.
          btn.Text = "添加";

          hfd.Value = "-1";
        }
      }
      // A postback's referrer is this page; without one the page's own address is used.
      JavaScript.GetJavaScriptMainBack(Request.UrlReferrer == null ? Request.RawUrl : Request.UrlReferrer.ToString());
    }

    /// <summary>
    /// 测试现在GUID生成算法
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
      // Writes 100000 new identities for the client type, one per line.
      for (int i = 0; i < 100000; i++)
      {
        Response.Write(LORMEZA.IdentityPool.IdentityGenerator<Entity.Client>.GetNewIdentity() + "<br />");
      }
    }
  }
}
