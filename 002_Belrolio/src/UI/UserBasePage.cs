/*
 * Member-area base page that redirects to /login.aspx unless the user is authenticated, the ticket
 * name is a non-zero numeric id and the 12ymuser cookie exists. It exposes that id and the name
 * from the cookie.
 */
using System;

namespace Belrolio.UI
{
    /// <summary>
    /// 会员中心基页, 未登录转到登录页
    /// </summary>
    public class UserBasePage : BasePage
    {
        protected override void OnInit(EventArgs e)
        {
            if (!(User.Identity.IsAuthenticated && UserID != 0 && Request.Cookies["12ymuser"] != null))
            {
                Response.Redirect("/login.aspx", true);
            }
            base.OnInit(e);
        }

        /// <summary>
        /// 会员ID(登录票据中)
        /// </summary>
        public int UserID
        {
            get
            {
                int i = 0;
                // A name that is not numeric gives 0, which OnInit treats as not logged in.
                int.TryParse(User.Identity.Name, out i);
                return i;
            }
        }

        /// <summary>
        /// 会员名(12ymuser cookie 中)
        /// </summary>
        public string UserName
        {
            get { return Server.UrlDecode(Request.Cookies["12ymuser"]["key"]); }
        }
    }
}
