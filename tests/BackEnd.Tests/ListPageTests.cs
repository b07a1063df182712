/*
 * Tests ListPage paging over 23 clients without a web server, by building HttpContext.Current from
 * a query string and a response that writes into a StringWriter. Page 2 holds Ids 11 to 20 and the
 * last page holds 3, and the pager links to the neighbouring pages. A page number beyond the total
 * falls back to page 1 and writes an alert into the response.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using DotNet.Common;
using Entity;
using Xunit;

namespace BackEnd.Tests
{
    public class ListPageTests
    {
        private static ListPage<Client> Pager(string query, StringWriter output)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx?" + query, query), new HttpResponse(output));
            var clients = new List<Client>();
            for (int i = 1; i <= 23; i++)
                clients.Add(new Client("f" + i, "l" + i) { Id = i });
            // Outside a hosted site a Page cannot be built or handed its request the usual way, so
            // the test gives it the request that ProcessRequest would.
            var page = (Page)FormatterServices.GetUninitializedObject(typeof(Page));
            // Page.Request returns this private field, so setting it is enough for ListPage to
            // read the query through the page.
            typeof(Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, HttpContext.Current.Request);
            return new ListPage<Client>(page, clients);
        }

        [Fact]
        public void SlicesThePageAndWritesThePager()
        {
            try
            {
                var pager = Pager("Page=2", new StringWriter());
                // 23 items at ten per page split as 10, 10 and 3, which gives three pages.
                Assert.Equal(3, pager.TotalPage);
                Assert.Equal(11, pager.DataSource[0].Id);
                Assert.Equal(10, pager.DataSource.Count);
                string html = pager.ToString();
                Assert.Contains("href=\"http://localhost/Default.aspx?Page=1\">上一页", html);
                Assert.Contains("href=\"http://localhost/Default.aspx?Page=3\">下一页", html);
                Assert.Contains("第2/3页", html);

                Assert.Equal(3, Pager("Page=3", new StringWriter()).DataSource.Count);
            }
            finally
            {
                // Cleared so that later tests do not see the fake request.
                HttpContext.Current = null;
            }
        }

        [Fact]
        public void AnOutOfRangePageStaysOnTheFirstWithAnAlert()
        {
            var output = new StringWriter();
            try
            {
                var pager = Pager("Page=9", output);
                Assert.Equal(1, pager.CurrentPage);
                // Flushing moves the buffered output into the StringWriter; until then the alert
                // sits in the response buffer.
                HttpContext.Current.Response.Flush();
                Assert.Contains("参数溢出!", output.ToString());
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
