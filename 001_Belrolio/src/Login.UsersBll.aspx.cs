/*
 * Front-end user sign-in and sign-out. Page_Load handles ?out. On a non-postback request it also
 * signs in straight from posted txtUserName and txtPassword fields, so a login form on another
 * page can post here. Button1_Click does the same from this page's own form. Both paths go through
 * UserLogin, which checks the DES-encrypted password, records the login, and sets the auth and
 * 12ymuser cookies.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.UI;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.Common.DEncrypt;

namespace Belrolio
{
    public class Login : BasePage
    {
        protected TextBox txtUserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPassword;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Button Button1;

        protected void Button1_Click(object sender, EventArgs e)
        {
            UserLogin(txtUserName.Text.Trim(), txtPassword.Text);
        }
        private void UserLogin(string name, string pass)
        {
            Users users = new Users();
            Model.User model = users.GetModel(name);
            // Stored passwords are DESEncrypt output, so the typed password is encrypted and
            // compared. The name from Button1_Click is trimmed; the posted one is not.
            if (model != null && DESEncrypt.Encrypt(pass) == model.Password)
            {
                model.LastLoginIP = Tools.GetIP();
                model.LastLoginTime = DateTime.Now;
                model.LoginTimes += 1;
                users.Update(model);
                // As in Free.btPay_Click, the auth name is the numeric user ID, and the cookie
                // holds the URL-encoded name for 300 minutes.
                FormsAuthentication.SetAuthCookie(model.UserID.ToString(), true);
                HttpCookie cookie = new HttpCookie("12ymuser");
                cookie.Values["key"] = Server.UrlEncode(model.UserName);
                cookie.Expires = DateTime.Now.AddMinutes(300);

                Response.AppendCookie(cookie);
                Response.Redirect("/user/index.aspx");
            }
            else
            {
                // After the alert, the script sends the browser back one page, to the form that
                // posted.
                ClientScript.RegisterStartupScript(this.GetType(), "loginFailed", "alert('登录失败！');history.go(-1);", true);
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The whole query string is compared, so only login.aspx?out signs out.
                string query = Request.QueryString.ToString();
                switch (query)
                {
                    case "out":
                        FormsAuthentication.SignOut();
                        Response.Cookies.Remove("12ymuser");
                        Response.Redirect("/login.aspx");
                        break;
                    default:
                        string name = Request.Form["txtUserName"];
                        string pass = Request.Form["txtPassword"];
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(pass))
                            UserLogin(name, pass);
                        break;
                }
            }
        }
    }
}
