/*
 * Product page that gives a signed-in visitor a shareable recommendation text, whose link carries
 * the product and user IDs. The whole query string must be the product ID. Without both the
 * sign-in state and the login cookie, the GetCode panel asks for a user name and password.
 * btPay_Click then registers a new account or checks an existing one's password, signs in and
 * switches to the EffectsCode panel holding the RecommendStr text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.Common;
using System.Text;
using System.Web.Security;

namespace Belrolio
{
	public partial class Free : Belrolio.UI.BasePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
			int id;

			if (!IsPostBack)
			{
				// The entire query string is parsed rather than a named value, so Free.aspx?42
				// selects product 42.
				if (int.TryParse(Request.QueryString.ToString(), out id))
				{
					Belrolio.Model.Product model = bll.GetModel(id);
					if (model.ProductID != 0)
					{
						this.Title = model.Title + this.Title;
						Label1.Text = model.Title;
						// Shows the price times ten; a Price of 5 displays "50".
						Label2.Text = (model.Price * 10).ToString();
                        // The text is shown only when forms authentication reports a signed-in
                        // user and the request also carries the login cookie with a "key" value;
                        // otherwise the sign-up panel is shown.
                        if (!(User.Identity.IsAuthenticated && Request.Cookies["12ymuser"] != null && Request.Cookies["12ymuser"]["key"] != null))
						{
							GetCode.Visible = true;
							EffectsCode.Visible = false;
						}
						else
						{
							GetCode.Visible = false;
							EffectsCode.Visible = true;
							// Identity.Name holds the user ID, because sign-in stores UserID in
							// the auth cookie.
							TextBox1.Text = RecommendStr(model, User.Identity.Name);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the title, an optional demo address, the description with HTML removed, and a
		/// link ending "/go.aspx?p={ProductID}&amp;u={userid}"; for product 42 and user 7 that is
		/// "/go.aspx?p=42&amp;u=7".
		/// </summary>
		private string RecommendStr(Belrolio.Model.Product m, string userid)
		{
			StringBuilder str = new StringBuilder(m.Title);
			str.Append("\r\n");

			if (!string.IsNullOrEmpty(m.DemoURL))
			{
				str.Append("演示地址：" + m.DemoURL + "\r\n");
			}
			str.Append(StringOperate.delHtml(m.Description));
			str.Append("\r\n");
			str.Append("来这里快速获取“" + m.Title + "”：");
			str.Append(this.Config.SiteUrl + "/go.aspx?p=");
			str.Append(m.ProductID.ToString() + "&u=" + userid);

			return str.ToString();
		}

		protected void btPay_Click(object sender, EventArgs e)
		{
			Belrolio.BLL.User bll = new BLL.User();
			Belrolio.Model.User user = bll.GetModel(txtUserName.Text.Trim());

			//该用户存在，密码正确
			if (user.UserID == 0 || Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(txtPassWord.Text.Trim()) == user.Password)
			{
				//用户不存在，进行注册操作
				if (user.UserID == 0)
				{
					// An unknown name is registered here with a new ID and the encrypted password.
					// An existing name reaches the else branch only when the encrypted input
					// equals the stored value; a wrong password gets the alert below.
					user = new Belrolio.Model.User();
					user.UserID = bll.GetNewID();
					user.UserName = txtUserName.Text.Trim();
					user.Password = Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(txtPassWord.Text);
					user.RegTime = DateTime.Now;
					user.RegIP = Tools.GetIP();
					user.LastLoginIP = Tools.GetIP();
					user.LastLoginTime = DateTime.Now;
					bll.Add(user);
				}
				else
				{
					user.LastLoginIP = Tools.GetIP();
					user.LastLoginTime = DateTime.Now;
					user.LoginTimes++;
					bll.Update(user);
				}


				//登录信息存储
				FormsAuthentication.SetAuthCookie(user.UserID.ToString(), true);
				// Paired with the auth cookie, this cookie's "key" value satisfies the check in
				// Page_Load on later visits for 300 minutes.
				HttpCookie Cookie = new HttpCookie("12ymuser");
				Cookie.Values["key"] = Server.UrlEncode(user.UserName);
				Cookie.Expires = System.DateTime.Now.AddMinutes(300);
				Response.AppendCookie(Cookie);

				//生成邀请码
				Belrolio.BLL.Product bllProd = new Belrolio.BLL.Product();
				int id;
				// The product ID is parsed again here, because Page_Load does nothing on postback.
				if (int.TryParse(Request.QueryString.ToString(), out id))
				{
					Belrolio.Model.Product model = bllProd.GetModel(id);
					if (model.ProductID != 0)
					{
						TextBox1.Text = RecommendStr(model, user.UserID.ToString());
						this.Title = model.Title + this.Title;
					}
				}

				GetCode.Visible = false;
				EffectsCode.Visible = true;

			}
			else
			{
				ClientScript.RegisterStartupScript(GetType(), "wrongPassword", "alert('该帐号已经存在，但您输入的密码不正确，请输入正确密码或选择其他帐号注册！');", true);

			}
		}
	}
}
