/*
 * Registers a new user: a name that already exists only triggers a browser alert, otherwise the
 * user is stored, signed in with a persistent forms cookie and sent to the user centre. The forms
 * ticket uses the numeric UserID, while a separate cookie carries the name.
 */
using System;
using System.Web;
using Belrolio.Common;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio
{
    public partial class Register : Belrolio.UI.BasePage
    {
        protected void Button1_Click(object sender, EventArgs e)
        {
            Belrolio.BLL.Users bll = new Belrolio.BLL.Users();
            // The name is trimmed for this check and again when stored, so " bob" and "bob" count
            // as the same account.
            if (bll.Exists(this.txtUserName.Text.Trim()))
            {
                ClientScript.RegisterStartupScript(GetType(), "userNameTaken", "alert('该帐号已经被注册，请选择其他帐号！');", true);
            }
            else
            {
                Belrolio.Model.User m = new Belrolio.Model.User();
                m.UserID = bll.GetNewID();
                m.UserName = this.txtUserName.Text.Trim();
                // The password is not trimmed and is stored as the output of DESEncrypt.Encrypt.
                m.Password = Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(this.txtPassword.Text);
                m.Email = this.txtEmail.Text.Trim();
                m.RegTime = System.DateTime.Now;
                // The registering IP is also recorded as the last login IP.
                m.RegIP = m.LastLoginIP =Belrolio.Common.Tools.GetIP();
                m.LastLoginTime = DateTime.Now;
                bll.Add(m);

                //建立用户名验证的FormsCookies
                System.Web.Security.FormsAuthentication.SetAuthCookie(m.UserID.ToString(), true);
                //建立用户名验证的Cookies
                System.Web.HttpCookie cookie = new HttpCookie("12ymuser");
                // The cookie holds the URL-encoded user name under "key" and expires 30 minutes
                // after registration.
                cookie.Values["key"] = Server.UrlEncode(m.UserName);
                cookie.Expires = DateTime.Now.AddMinutes(30);
                Response.AppendCookie(cookie);
                Tools.ShowMessage("恭喜您，注册成功，正在转入用户中心！", "User/index.aspx");
            }
        }
    }
}
