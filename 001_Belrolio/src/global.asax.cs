/*
 * Static helpers for the current front-end user and for splitting tags. UserName needs both forms
 * authentication and the "12ymuser" cookie set at registration. UserID parses the numeric identity
 * name from the forms ticket.
 */
using System;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using Belrolio.BLL;

namespace Belrolio
{
    public class Global
    {
        public static readonly bool IsUnion = true; //是否联盟版

        /// <summary>
        /// 前台用户名
        /// </summary>
        public static string UserName
        {
            get
            {
                // Stays "" when the user is not authenticated or the cookie is gone.
                string u = "";
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    if (HttpContext.Current.Request.Cookies["12ymuser"] != null)
                    {
                        u = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.Cookies["12ymuser"]["key"]);
                    }
                }
                return u;
            }
        }

        /// <summary>
        /// 前台用户ID
        /// </summary>
        public static int UserID
        {
            get
            {
                int i = 0;
                // A non-numeric identity name leaves the result at 0.
                int.TryParse( HttpContext.Current.User.Identity.Name,out i);
                return i;
            }
        }

        /// <summary>
        /// 标记分割为数组
        /// </summary>
        /// <param name="tagStr">标记,通过空格分割</param>
        /// <returns>数组</returns>
        public static string[] TagsSplit(string tagStr)
        {
            // Turns commas, full-width commas, ideographic spaces and both kinds of semicolon into
            // spaces. Separators that follow one another give empty entries: "a, b" becomes
            // ["a","","b"], and callers skip the empty ones.
            tagStr = tagStr.Replace(',',' ').Replace('，',' ').Replace('　',' ').Replace(';',' ').Replace('；',' ');
            return tagStr.Split(' ');
        }

    }
}
