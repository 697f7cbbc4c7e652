/*
 * Product page where a visitor signs up or signs in to get a shareable text about a product. The
 * product ID is the entire query string. Page_Load shows the product, then shows either the
 * sign-up panel or, for a signed-in user with a 12ymuser cookie, the text from RecommendStr.
 * btPay_Click signs in an existing account or creates one, sets the same cookies as Login, and
 * fills the text the same way. The link inside the text ties the product ID to the user ID, which
 * is also the forms authentication name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.Common.DEncrypt;
using Belrolio.UI;
using System.Text;
using Belrolio.Model;

namespace Belrolio
{
    public class Free : BasePage
    {
        protected Label Label1;
        protected Label Label2;
        protected Panel GetCode;
        protected TextBox txtUserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPassWord;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtPassWord2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator1;
        protected Button btPay;
        protected Panel EffectsCode;
        protected TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {

            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            if (!IsPostBack)
            {
                int pid;
                // The query must be the product ID alone, as in Free.aspx?15; anything else leaves
                // both panels as declared in the markup.
                if (int.TryParse(Request.QueryString.ToString(), out pid))
                {
                    Belrolio.Model.Product model = bll.GetModel(pid);
                    if (model != null)
                    {
                        this.Title = model.Title + this.Title;
                        Label1.Text = model.Title;
                        // The displayed figure is the product price times ten.
                        Label2.Text = (model.Price * 10).ToString();
                        // Showing the text needs both the forms sign-in and a 12ymuser cookie with
                        // a key value; if either is missing, the sign-up panel is shown.
                        if (!User.Identity.IsAuthenticated || Request.Cookies["12ymuser"] == null || Request.Cookies["12ymuser"]["key"] == null)
                        {
                            GetCode.Visible = true;
                            EffectsCode.Visible = false;
                        }
                        else
                        {
                            GetCode.Visible = false;
                            EffectsCode.Visible = true;
                            // User.Identity.Name holds the user ID, because sign-in here and in
                            // Login sets the auth cookie to UserID.
                            TextBox1.Text = RecommendStr(model, User.Identity.Name);
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Builds the plain-text blurb in this order: the title, an optional demo line, the
        /// description with HTML removed, and a link of the form SiteUrl/go.aspx?p=15&amp;u=42 for
        /// product 15 and user 42.
        /// </summary>
        private string RecommendStr(Belrolio.Model.Product m, string userid)
        {
            //1、概述，演示

            StringBuilder sb = new StringBuilder(m.Title);
            sb.Append("\r\n");
            if (!string.IsNullOrEmpty(m.DemoURL))
            {
                sb.Append("演示地址：" + m.DemoURL + "\r\n");
            }
            sb.Append(StringOperate.delHtml(m.Description));//无html代码的描述
            sb.Append("\r\n");
            sb.Append("来这里快速获取“" + m.Title + "”：");//2、链接
            sb.Append(this.Config.SiteUrl + "/go.aspx?p=");
            sb.Append(m.ProductID.ToString() + "&u=" + userid);
            return sb.ToString();
        }

        protected void btPay_Click(object sender, EventArgs e)
        {
            Users u = new Users();
            Model.User um = u.GetModel(txtUserName.Text.Trim());
            // An existing name with a wrong password stops here. An existing name with the right
            // password falls through and counts as a sign-in.
            if (um != null && DESEncrypt.Encrypt(txtPassWord.Text.Trim()) != um.Password)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "wrongPassword", "alert('该帐号已经存在，但您输入的密码不正确，请输入正确密码或选择其他帐号注册！');", true);
                return;
            }
            else
            {

                // A new name creates the account with a fresh ID from GetNewID, with registration
                // and first-login details set to now.
                if (um == null)
                {
                    um = new Model.User();
                    um.UserID = u.GetNewID();
                    um.UserName = txtUserName.Text.Trim();
                    um.Password = DESEncrypt.Encrypt(txtPassWord.Text);
                    um.RegTime = DateTime.Now;
                    um.RegIP = um.LastLoginIP = Tools.GetIP();
                    um.LastLoginTime = DateTime.Now;
                    u.Add(um);
                }
                else
                {
                    um.LastLoginIP = Tools.GetIP();
                    um.LastLoginTime = DateTime.Now;
                    // For an existing account this counts as a login, the same as Login.UserLogin.
                    um.LoginTimes += 1;
                    u.Update(um);
                }
                // The auth name is the numeric user ID; the 12ymuser cookie holds the URL-encoded
                // user name for 300 minutes.
                FormsAuthentication.SetAuthCookie(um.UserID.ToString(), true);
                HttpCookie cookie = new HttpCookie("12ymuser");
                cookie.Values["key"] = Server.UrlEncode(um.UserName);
                cookie.Expires = DateTime.Now.AddMinutes(300);
                Response.AppendCookie(cookie);

                Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
                int pid;
                // The product is looked up again from the query string, because nothing loaded in
                // Page_Load survives the postback.
                if (int.TryParse(Request.QueryString.ToString(), out pid))
                {
                    Belrolio.Model.Product model = bll.GetModel(pid);
                    if (model != null)
                    {
                        // The current request's User is not signed in yet, so the new UserID is
                        // passed directly instead of User.Identity.Name.
                        TextBox1.Text = RecommendStr(model, um.UserID.ToString());
                        this.Title = model.Title + this.Title;
                    }
                }

                GetCode.Visible = false;
                EffectsCode.Visible = true;
            }
        }

    }
}
