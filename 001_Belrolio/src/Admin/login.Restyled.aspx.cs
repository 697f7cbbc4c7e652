/*
 * Back-office sign-in and sign-out. Page_Load handles the sign-out link. log_Click first checks
 * the session code set by ValidateCode, then the stored encrypted password. On success it sets the
 * forms authentication cookie and a separate 12ymadmin cookie, then redirects to index.aspx.
 */
namespace Belrolio.Admin
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Belrolio.Common.DEncrypt;
    using Belrolio.BLL;
    using Belrolio.Model;

    public class login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form;
        protected System.Web.UI.WebControls.TextBox username;
        protected System.Web.UI.WebControls.TextBox pws;
        protected System.Web.UI.WebControls.TextBox userVer;
        protected System.Web.UI.WebControls.Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Request.QueryString.ToString() is the whole query, so only a URL whose query is
            // exactly 'out' signs out.
            if (!IsPostBack && Request.QueryString.ToString() == "out")
            {
                System.Web.Security.FormsAuthentication.SignOut();
                Response.Cookies.Remove("12ymadmin");
                Response.Redirect("/");
            }
        }

        protected void log_Click(object sender, EventArgs e)
        {
            // A missing session code, for example when the image was never loaded, always fails.
            // Otherwise the comparison ignores case and surrounding spaces.
            if (Session["ValidateCode"] == null || userVer.Text.Trim().ToLower() != Session["ValidateCode"].ToString().ToLower())
            {
                ClientScript.RegisterStartupScript(this.GetType(), "wrongCode", "alert('验证码错误');", true);
            }
            else
            {
                // The code is removed once it matches, so the next attempt needs a newly loaded
                // image. After a wrong code, the code stays in the session.
                Session.Remove("ValidateCode");
                Belrolio.BLL.Admin bll = new Belrolio.BLL.Admin();
                Belrolio.Model.Admin model = bll.GetModel(username.Text.Trim());
                // The typed password is compared untrimmed, while the name is trimmed.
                if (model != null && model.Password == DEncrypt.Encrypt(pws.Text))
                {
                    FormsAuthentication.SetAuthCookie(username.Text, true);
                    // 写入登录cookies
                    System.Web.HttpCookie cookie = new System.Web.HttpCookie("12ymadmin");
                    // The cookie carries the stored account name and lasts 30 minutes, while the
                    // auth cookie is persistent.
                    cookie.Values["key"] = model.UserName;
                    cookie.Expires = DateTime.Now.AddMinutes(30);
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
}
