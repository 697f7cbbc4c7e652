/*
 * Sign-in and sign-out page. A Button1 click, or a first-load request that already posts
 * txtUserName and txtPassword, goes through UserLogin. UserLogin compares the encrypted password
 * with the stored value and updates the login stats. It then sets the forms-auth cookie with the
 * user ID plus a cookie holding the URL-encoded user name, and redirects to the user index. A
 * query string of exactly "out" signs out instead.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;
using System.Web.Security;
using Belrolio.Common;

namespace Belrolio
{
	public partial class Login : Belrolio.UI.BasePage
	{
		protected void Button1_Click(object sender, EventArgs e)
		{
			UserLogin(txtUserName.Text.Trim(), txtPassword.Text);
		}

		private void UserLogin(string name, string pass)
		{
			Belrolio.BLL.User bll = new BLL.User();
			Belrolio.Model.User model = bll.GetModel(name);

			// Passes only when the user exists and the encrypted password matches; an unknown name
			// and a wrong password both get the same alert, which also sends the browser back a
			// page.
			if (!(model.UserID == 0 || Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(pass) != model.Password))
			{
				model.LastLoginIP = Tools.GetIP();
				model.LastLoginTime = DateTime.Now;
				model.LoginTimes++;
				bll.Update(model);

				FormsAuthentication.SetAuthCookie(model.UserID.ToString(), true);
				HttpCookie Cookie = new HttpCookie("12ymuser");
				Cookie.Values["key"] = Server.UrlEncode(model.UserName);
				Cookie.Expires = System.DateTime.Now.AddMinutes(300);
				Response.AppendCookie(Cookie);
				Response.Redirect("/user/index.aspx");
			}
			else
			{
				ClientScript.RegisterStartupScript(GetType(), "loginFailed", "alert('登录失败！');history.go(-1);", true);
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// The whole query string is compared, so the sign-out URL is login.aspx?out.
				if (Request.QueryString.ToString() == "out")
				{
					FormsAuthentication.SignOut();
					Response.Cookies.Remove("12ymuser");
					Response.Redirect("/login.aspx");
				}
				else
				{
					// Lets another page's form post credentials straight here, since that arrives
					// as a first load rather than a postback.
					string name = Request.Form["txtUserName"];
					string pass = Request.Form["txtPassword"];
					if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(pass))
						UserLogin(name, pass);
				}
			}
		}
	}
}
