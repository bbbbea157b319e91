/*
 * Response helpers for the current HTTP request: an error page that ends the response, an alert
 * script, no-cache headers, and an admin-area IP check that uses the error page to stop the
 * request.
 */
using System;
using System.Configuration;
using System.Web;

namespace EvreTix.Common
{
    public static class function
    {
        /// <summary>
        /// 输出错误页并结束响应
        /// </summary>
        public static void WriteErrMsg(string msg)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write("<html><head><meta charset=\"utf-8\" /><title>错误信息</title></head><body><h3>" + HttpUtility.HtmlEncode(msg) + "</h3></body></html>");
            // End stops the request, so nothing after a WriteErrMsg call runs, including the rest
            // of AccessRulo's caller.
            response.End();
        }
        public static void JsAlert(string msg)
        {
            HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }
        public static void SetPageNoCache()
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Cache.SetCacheability(HttpCacheability.NoCache);
            response.Cache.SetNoStore();
            response.Expires = 0;
        }
        /// <summary>
        /// 管理区访问规则: 不在设置的管理IP列表中的请求被拒绝, 列表为空时不限制
        /// </summary>
        public static void AccessRulo()
        {
            string list = ConfigurationManager.AppSettings["AdminIPList"];
            if (!string.IsNullOrEmpty(list) && Array.IndexOf(list.Split(','), HttpContext.Current.Request.UserHostAddress) < 0)
            {
                WriteErrMsg("你的IP不在管理区允许的访问范围内");
            }
        }
    }
}
