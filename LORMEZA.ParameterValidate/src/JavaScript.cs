/*
 * Static helpers that write an inline script block into the current HTTP response: an alert, a
 * window close, or a redirect through location.href. They need a current request, because each one
 * writes through HttpContext.Current.
 */
using System.Web;

namespace DotNet.Common
{
    /// <summary>
    /// Writes small scripts to the current response.
    /// </summary>
    public class JavaScript
    {
        /// <summary>
        /// 弹出提示
        /// </summary>
        public static void GetJavaScript(string msg)
        {
            // JavaScriptStringEncode escapes quotes and backslashes in the text, so a quote in the
            // message stays inside the single-quoted literal.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public static void GetJavaScriptClose()
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">window.close();</script>");
        }

        /// <summary>
        /// 返回到指定地址
        /// </summary>
        public static void GetJavaScriptMainBack(string url)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">window.location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
        }
    }
}
