/*
 * Admin sign-in page. A request whose entire query string is "out" signs the admin out and returns
 * to the site root. The login button first checks the session captcha, then compares the admin's
 * stored password with the encrypted form of what was entered. On success it issues a persistent
 * forms-authentication cookie plus a 12ymadmin cookie and moves on to index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Common;
using Belrolio.Common.DEncrypt;

namespace Belrolio.Admin
{
    public class login : System.Web.UI.Page
    {
        protected HtmlForm form;
        protected TextBox username;
        protected TextBox pws;
        protected TextBox userVer;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Request.QueryString.ToString() == "out")
            {
                FormsAuthentication.SignOut();
                Response.Cookies.Remove("12ymadmin");
                Response.Redirect("/");
            }
        }

        protected void log_Click(object sender, EventArgs e)
        {
            // A missing session code counts as wrong. The entry is trimmed and compared without
            // regard to case.
            bool codeWrong = Session["ValidateCode"] == null || userVer.Text.Trim().ToLower() != Session["ValidateCode"].ToString().ToLower();

            if (codeWrong)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "wrongCode", "alert('验证码错误');", true);
                return;
            }
            // The code is removed once accepted, so it passes at most one check.
            Session.Remove("ValidateCode");
            BLL.Admin blAdmin = new BLL.Admin();

            Model.Admin madmin = blAdmin.GetModel(username.Text.Trim());
            // An empty UserName counts as no such admin.
            if (!string.IsNullOrEmpty(madmin.UserName) && madmin.Password == DEncrypt.Encrypt(pws.Text))
            {

                FormsAuthentication.SetAuthCookie(username.Text, true);

                HttpCookie cookie = new HttpCookie("12ymadmin");

                cookie.Values["key"] = madmin.UserName;
                // This cookie lasts 30 minutes, apart from the persistent authentication cookie.
                cookie.Expires = System.DateTime.Now.AddMinutes(30);
                System.Web.HttpContext.Current.Response.AppendCookie(cookie);

                Response.Redirect("index.aspx", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(this.GetType(), "loginFailed", "alert('登录失败，您的登录尝试已经被记录！');", true);
            }
        }
    }
}
