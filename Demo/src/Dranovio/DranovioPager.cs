/*
 * User control that pages a list of entities and builds first, previous, next and last links. The
 * host page sets AllCount, passes the full list to SetDataSource, and reads GetSource for the
 * current page's slice. CurrentPage comes from the query-string Page value checked against
 * TotalPage, and TotalPage comes from AllCount and Pagesize. Link URLs are the current URL with
 * its Page number replaced. Source<T> holds the list and cuts one page out of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LORMEZA.ParameterValidate;
using System.Text.RegularExpressions;
namespace Dranovio
{
  /// <summary>
  /// 分页列表组件
  /// </summary>
  public class DranovioPager : System.Web.UI.UserControl
  {
    protected HyperLink hlkFirst;
    protected HyperLink hlkPrev;
    protected HyperLink hlkNext;
    protected HyperLink hlkEnd;

    /// <summary>
    /// 页码参数
    /// </summary>
    private string _pagename;

    /// <summary>
    /// 每页显示数量
    /// </summary>
    private int _pagesize = 10;

    /// <summary>
    /// 总计数量
    /// </summary>
    private int _allcount;

    /// <summary>
    /// 当前页
    /// </summary>
    private int _currentpage = 1;

    /// <summary>
    /// 总页数
    /// </summary>
    private int _totalpage;

    /// <summary>
    /// Created once, on the first read of Source, with the page and page size of that moment; later
    /// changes to Pagesize do not reach it.
    /// </summary>
    Source<LORMEZA.Entity.Core.EntityBase> _source;

    /// <summary>
    /// 获得经处理分页后的数据源
    /// </summary>
    public Source<LORMEZA.Entity.Core.EntityBase> Source
    {
      get
      {
        if (_source == null)
        {
          _source = new Source<LORMEZA.Entity.Core.EntityBase>(CurrentPage, Pagesize);
        }
        return _source;
      }
    }

    /// <summary>
    /// 设置数据源
    /// </summary>
    public void SetDataSource<T>(List<T> l) where T : class
    {
      List<LORMEZA.Entity.Core.EntityBase> list = new List<LORMEZA.Entity.Core.EntityBase>(l.Count);
      // Each item is cast with as, so any item that is not an EntityBase is stored as null.
      l.ForEach(t => list.Add(t as LORMEZA.Entity.Core.EntityBase));
      this.Source.DataSource = list;
    }

    /// <summary>
    /// 获得经处理分页后的数据源
    /// </summary>
    public List<T> GetSource<T>() where T:class
    {
      List<T> l = new List<T>(this.Source.ReturnSource.Count);
      this.Source.ReturnSource.ForEach(o => l.Add(o as T));
      return l;
    }

    /// <summary>
    /// 获取或设置每页显示数量
    /// </summary>
    public int Pagesize
    {
      get { return _pagesize; }
      set { _pagesize = value; }
    }

    /// <summary>
    /// 页码参数
    /// </summary>
    public string PageName
    {
      get
      {
        if (_pagename == null)
        {
          string url = Page.Request.Url.ToString();
          // Cached on first read. A URL that already has Page= is used as is. Otherwise Page=1 is
          // appended, after & when a query string exists and after ? when not; for example
          // /Default.aspx becomes /Default.aspx?Page=1.
          if (url.Contains("Page="))
          {
            _pagename = url;
          }
          else if (url.Contains("&"))
          {
            _pagename = url + "&Page=" + 1;
          }
          else if (url.IndexOf("?", 0) > -1)
          {
            _pagename = url + "&Page=" + 1;
          }
          else
          {
            _pagename = url + "?Page=" + 1;
          }
        }
        return _pagename;
      }
    }

    /// <summary>
    /// 当前所在页
    /// </summary>
    public int CurrentPage
    {
      get
      {
        // Reread on every access. A numeric Page in 1..TotalPage becomes the current page. An
        // out-of-range or non-numeric value writes an alert script and keeps the previous value,
        // which starts at 1.
        if (Request.QueryString["Page"] != null)
        {
          if (ParameterValidate.Create(Request.QueryString["Page"]).IsNumber().Status)
          {
            int p = Convert.ToInt32(Request.QueryString["Page"]);
            if (p >= 1 && p <= TotalPage)
            {
              _currentpage = p;
            }
            else
            {
              Response.Write("<script>alert('参数溢出！');window.close();</script>");
            }
          }
          else
          {
            Response.Write("<script>alert('参数类型错误！');history.go(-1);</script>");
          }
        }
        else
        {
          //默认为第一页
          _currentpage = 1;
        }

        return _currentpage;
      }
    }

    /// <summary>
    /// 获取或设置总计数量
    /// </summary>
    public int AllCount
    {
      get { return _allcount; }
      set { _allcount = value; }
    }

    /// <summary>
    /// 总计页数
    /// </summary>
    public int TotalPage
    {
      get
      {
        if (_totalpage == 0)
        {
          // For example, 25 items at 10 per page gives 25 / 10 + 1 = 3 pages, and 20 items give
          // exactly 2. A result of 0 is not cached and is recomputed on each read.
          if (AllCount % Pagesize == 0)
          {
            //当总数除以每页显示数量后没有余数时
            _totalpage = AllCount / Pagesize;
          }
          else
          {
            //当有余数时
            _totalpage = AllCount / Pagesize + 1;
          }
        }
        return _totalpage;
      }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        // Links are built only when the items fill more than one page; otherwise the whole control
        // is hidden.
        if (this.AllCount > this.Pagesize)
        {
          //替换正则
          Regex r = new Regex(@"(?<=Page=)\d+");


          // The lookbehind matches only the digits after Page=, so ?Page=3 becomes ?Page=1 and the
          // rest of the URL is kept.
          this.hlkFirst.NavigateUrl = r.Replace(this.PageName, "1");
          this.hlkEnd.NavigateUrl = r.Replace(this.PageName, this.TotalPage.ToString());

          if (this.CurrentPage > 1)
            this.hlkPrev.NavigateUrl = r.Replace(this.PageName, (this.CurrentPage - 1).ToString());

          if (this.CurrentPage < this.TotalPage)
            this.hlkNext.NavigateUrl = r.Replace(this.PageName, (this.CurrentPage + 1).ToString());
        }
        else
        {
          this.Visible = false;
        }
      }
    }
  }

  /// <summary>
  /// 被处理后的数据源
  /// </summary>
  public class Source<T>
  {

    List<T> datasource = new List<T>();

    int curr;
    int pz;

    public Source(int current, int pagesize)
    {
      curr = current;
      pz = pagesize;
    }

    public List<T> ReturnSource
    {
      get
      {
        // A list shorter than one page is returned whole. For example, with 25 items, page size 10
        // and page 3, 25 - 20 = 5 is not more than 10, so GetRange(20, 5) returns the last five.
        if (datasource.Count >= pz)
        {
          if (datasource.Count - (curr - 1) * pz > pz)
          {
            return datasource.GetRange((curr - 1) * pz, pz);
          }
          else
          {
            return datasource.GetRange((curr - 1) * pz, datasource.Count - (curr - 1) * pz);
          }
        }
        else
        {
          return datasource;
        }
      }
    }

    public List<T> DataSource
    {
      get { return datasource; }
      set { datasource = value; }
    }
  }

}
