/*
 * Holds shared site helpers: the physical root path, saving a fetched page as a static index.html,
 * alert-and-redirect responses, the client IP, quote stripping for SQL text and HTML pager links.
 * SaveURL and FileOperate.DeletePath build disk paths by appending a site-relative path to
 * PhysicalPath.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Belrolio.Common
{
    /// <summary>
    /// 常用工具
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// 网站的物理根目录(不带结尾的/)
        /// </summary>
        public static string PhysicalPath = (HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/', '\\');

        /// <summary>
        /// 取得网址 url 的页面, 存为网站文件夹 path 的默认页(index.html); 不需要当前请求
        /// </summary>
        public static void SaveURL(string url, string path)
        {
            string html;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // The page is requested from the configured SiteUrl plus url, so the site must be
                // reachable from its own server; the HTML is then written as UTF-8, replacing any
                // existing index.html.
                html = client.DownloadString(Config.SiteConfig.Instance.ConfigInfo.SiteUrl + url);
            }
            string dir = PhysicalPath + path;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "index.html"), html, Encoding.UTF8);
        }

        /// <summary>
        /// 提示信息后转到 url, 并结束输出
        /// </summary>
        public static void ShowMessage(string message, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            // JavaScriptStringEncode escapes quotes and control characters, so the message and URL
            // cannot end the script strings early; End then stops the rest of the page from
            // running.
            response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(message) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
            response.End();
        }

        /// <summary>
        /// 客户端IP
        /// </summary>
        public static string GetIP()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }

        /// <summary>
        /// 去掉可以改变SQL语句的单引号
        /// </summary>
        public static string FilterSql(string str)
        {
            return str == null ? "" : str.Replace("'", "");
        }

        /// <summary>
        /// 分页导航, 页码参数为 p
        /// </summary>
        public static string PageStr(int pageSize, int pageIndex, int recordCount, string url)
        {
            return PageStr(pageSize, pageIndex, recordCount, url, null);
        }

        /// <summary>
        /// 分页导航, firstPageUrl 为第一页的地址(如静态页)
        /// </summary>
        public static string PageStr(int pageSize, int pageIndex, int recordCount, string url, string firstPageUrl)
        {
            // Ceiling division with at least one page: 95 records at 10 per page give (95 + 9) /
            // 10 = 10 pages; pageSize must be positive.
            int pageCount = Math.Max(1, (recordCount + pageSize - 1) / pageSize);
            if (pageIndex < 1) pageIndex = 1;
            if (pageIndex > pageCount) pageIndex = pageCount;
            // For example, "list.aspx" gives "list.aspx?p=", "list.aspx?c=2" gives
            // "list.aspx?c=2&p=", and a url already ending in ? or & just gets "p=".
            string prefix = url + (url.EndsWith("?") || url.EndsWith("&") ? "" : (url.Contains("?") ? "&" : "?")) + "p=";
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("共{0}条 第{1}/{2}页 ", recordCount, pageIndex, pageCount);
            // Shows up to ten numbered links, starting five before the current page: on page 8 of
            // 10, start = 3 and end = min(10, 12) = 10.
            int start = Math.Max(1, pageIndex - 5), end = Math.Min(pageCount, start + 9);
            if (pageIndex > 1)
            {
                sb.AppendFormat("<a href=\"{0}\">首页</a> <a href=\"{1}\">上一页</a> ", PageUrl(prefix, 1, firstPageUrl), PageUrl(prefix, pageIndex - 1, firstPageUrl));
            }
            for (int i = start; i <= end; i++)
            {
                sb.Append(i == pageIndex ? "<b>" + i + "</b> " : "<a href=\"" + PageUrl(prefix, i, firstPageUrl) + "\">" + i + "</a> ");
            }
            if (pageIndex < pageCount)
            {
                sb.AppendFormat("<a href=\"{0}\">下一页</a> <a href=\"{1}\">尾页</a>", PageUrl(prefix, pageIndex + 1, firstPageUrl), PageUrl(prefix, pageCount, firstPageUrl));
            }
            return sb.ToString();
        }

        private static string PageUrl(string prefix, int page, string firstPageUrl)
        {
            // Page 1 uses firstPageUrl when one is given, so a static first page is linked instead
            // of p=1.
            return page == 1 && firstPageUrl != null ? firstPageUrl : prefix + page;
        }
    }
}
