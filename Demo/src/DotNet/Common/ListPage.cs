/*
 * Splits an in-memory list into pages for an ASP.NET Web Forms page and renders a pager as HTML.
 * CurrentPage reads the "Page" query-string value and checks it against TotalPage, which is
 * derived from AllCount and PageSize. The DataSource getter uses CurrentPage to return one slice
 * of the stored list, and ToString builds first, previous, next and last links by rewriting the
 * page number in PageUrl. The list must be assigned before AllCount, TotalPage or the DataSource
 * getter is read. Set PageSize before TotalPage is first read, because TotalPage is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LORMEZA.Entity.Core;
using LORMEZA.ParameterValidate;
using System.Text.RegularExpressions;

namespace DotNet.Common
{
    /// <summary>
    /// 分页符
    /// </summary>
    public class ListPage<T> where T : EntityBase,new()
    {
        /// <summary>
        /// 当前 Page
        /// </summary>
        public Page page;
        /// <summary>
        /// Cached on first read of PageUrl; later requests through the same instance reuse it.
        /// </summary>
        private String _pageurl = null;
        /// <summary>
        /// Zero means not yet computed; once set it stays fixed even if PageSize or the list later
        /// changes.
        /// </summary>
        private int _totalpage = 0;
        private List<T> _datasource;
        /// <summary>
        /// List分页的数据源
        /// </summary>
        public List<T> DataSource
        {
            get {
                // A list no longer than one page is returned whole; otherwise the slice for
                // CurrentPage is returned.
                if (_datasource.Count >= this.PageSize) {
                    // With 25 items, PageSize 10 and CurrentPage 3, 25 - 20 = 5 is not above 10,
                    // so GetRange(20, 5) returns the last partial page.
                    if (_datasource.Count - (this.CurrentPage-1)*this.PageSize > PageSize) {
                        return _datasource.GetRange((CurrentPage - 1) * this.PageSize, PageSize);
                    }
                    else {
                        return _datasource.GetRange((CurrentPage - 1) * this.PageSize, _datasource.Count - (CurrentPage - 1) * this.PageSize);
                    }
                }
                return _datasource; }
            set { _datasource = value; }
        }

        private int _pagesize = 10;
        private int _currentpage = 1;
        /// <summary>
        /// 创建 List 分页器 构造方法
        /// </summary>
        /// <param name="page">当前所有者</param>
        public ListPage(Page page) {
            this.page = page;
        }

        /// <summary>
        /// 创建 List 分页器 构造方法
        /// </summary>
        /// <param name="page">当前所有者</param>
        /// <param name="dataSource">当前分布的数据源</param>
        public ListPage(Page page, List<T> dataSource) : this(page) {
            DataSource = dataSource;
        }

        /// <summary>
        /// 当前 List 分页器的每页数的设置和获取
        /// </summary>
        public int PageSize
        {
            get
            {
                return _pagesize;
            }
            set
            {
                _pagesize = value;
            }
        }
        /// <summary>
        /// 自动获取当前 Url
        /// </summary>
        public string PageUrl
        {
            get
            {
                if (_pageurl == null)
                {
                    // Each branch leaves a URL containing "Page=", so the regex in ToString always
                    // has a number to replace.
                    string urlstr = page.Request.Url.ToString();
                    if (urlstr.Contains("Page="))
                    {
                        _pageurl = urlstr;
                    }
                    else if (urlstr.Contains("&"))
                    {
                        _pageurl = urlstr+ "&Page=1";
                    }
                    else if (urlstr.IndexOf("?", 0) > -1)
                    {
                        _pageurl = urlstr + "&Page=1";
                    }
                    else
                    {
                        _pageurl = urlstr + "?Page=1";
                    }
                }
                return _pageurl;
            }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            get
            {
                // The value must pass the number, max and min checks to be used, which limits it
                // to 1 through TotalPage; if a check fails, the previous value, initially 1, is
                // kept.
                if (page.Request.QueryString["Page"] != null && !String.IsNullOrEmpty(page.Request.QueryString["Page"]))
                {
                    if (ParameterValidate.Create(page.Request.QueryString["Page"]).IsNumber("参数类型错误!").Max(this.TotalPage, "参数溢出!").Min(1, "参数溢出!").ShowResultOnWeb())
                        this._currentpage = Convert.ToInt32(page.Request.QueryString["Page"]);
                }
                else
                {
                    this._currentpage = 1;
                }
                return this._currentpage;
            }
        }
        /// <summary>
        /// 获取数据源的所有数据条数
        /// </summary>
        public int AllCount
        {
            get{
                return _datasource.Count;
            }
        }
        /// <summary>
        /// 总的页数
        /// </summary>
        public int TotalPage
        {
            get { 
                if (_totalpage == 0)
                {
                    // Rounds up. For example, 25 items with PageSize 10 give 25 / 10 + 1 = 3
                    // pages, and 20 items give 2. An empty list gives 0 and is recomputed on each
                    // read.
                    if (AllCount % this.PageSize == 0)
                    {
                        _totalpage = AllCount / this.PageSize;
                    }
                    else
                    {
                        _totalpage = AllCount / this.PageSize + 1;
                    }
                }
                return _totalpage;
            }
        }
        /// <summary>
        /// 重写父类的方法，返回分页控件 Html
        /// </summary>
        /// <returns>string</returns>
        public override string ToString() {
            // No pager is drawn when everything fits on one page.
            if (AllCount > PageSize)
            {
                string firstpage = string.Empty;
                string lastpage = string.Empty;
                string previouspage = string.Empty;
                string nextpage = string.Empty;
                // The lookbehind matches only the digits after "Page=", so the rest of the URL is
                // kept as is.
                Regex reg = new Regex(@"(?<=Page=)\d+");
                firstpage = reg.Replace(PageUrl, "1");
                lastpage = reg.Replace(PageUrl, TotalPage.ToString());
                // On the first page the previous link stays empty, and on the last page the next
                // link stays empty, so those anchors get an empty href.
                if (CurrentPage > 1)
                {
                    previouspage = reg.Replace(PageUrl, (CurrentPage - 1).ToString());
                }
                if (CurrentPage < TotalPage)
                {
                    nextpage = reg.Replace(PageUrl, (CurrentPage + 1).ToString());
                }

                // Each URL is attribute-encoded before it is placed inside the quoted href.
                return "<DIV class=dranovio-pager><a href=\""+ HttpUtility.HtmlAttributeEncode(firstpage)
                    +"\">首页</a>&nbsp;&nbsp;<a href=\""+HttpUtility.HtmlAttributeEncode(previouspage)+"\">上一页</a>&nbsp;&nbsp;<a href=\"" +
                    HttpUtility.HtmlAttributeEncode(nextpage)+"\">下一页</a>&nbsp;&nbsp;<a href=\""+ HttpUtility.HtmlAttributeEncode(lastpage) +"\">尾页</a>&nbsp;&nbsp;第"
                    +CurrentPage+"/"+TotalPage+"页&nbsp;&nbsp;每页"
                    +PageSize+"条记录&nbsp;&nbsp;共<SPAN class=xspace-totlerecord>"+AllCount+"</span>条记录</DIV>";


            }
            return "";
        }
    }
}
