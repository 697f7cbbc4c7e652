/*
 * Admin base page: OnInit redirects to login.aspx and ends the response unless the user is
 * authenticated, the 12ymadmin cookie holds a key and BLL.Admin has the trimmed name.
 */
using System;

using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Belrolio.UI
{
    public class AdminBasePage : System.Web.UI.Page
    {
        protected override void OnInit(EventArgs e)
        {
            if (!(User.Identity.IsAuthenticated && Request.Cookies["12ymadmin"] != null && Request.Cookies["12ymadmin"]["key"] != null && new Belrolio.BLL.Admin().Exists(User.Identity.Name.Trim())))
            {
                Response.Redirect("login.aspx", true);
            }
            base.OnInit(e);

        }
    }
}
