/*
 * Registers a front-end user. A taken (trimmed) name is rejected. Otherwise the handler creates
 * the user with a new ID, a DESEncrypt password and the current IP, and signs the user in. Sign-in
 * uses two cookies that Global reads back: the forms ticket carries the numeric UserID, and
 * "12ymuser" carries the URL-encoded user name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Belrolio
{
    public partial class Register:UI.BasePage
    {
       
        protected void Button1_Click(object sender, EventArgs e)
        {
             BLL.User bll = new BLL.User();
            if (bll.Exists(txtUserName.Text.Trim())) 
            {
                ClientScript.RegisterStartupScript(GetType(), "userNameTaken", "alert('该帐号已经被注册，请选择其他帐号！');", true);
            }else
            {
                 Model.User model = new Model.User();

                model.UserID= bll.GetNewID();
                model.UserName = txtUserName.Text.Trim();
                // User passwords use DESEncrypt, while administrator passwords use DEncrypt.
                model.Password = Common.DEncrypt.DESEncrypt.Encrypt(txtPassword.Text);
                model.Email = txtEmail.Text.Trim();
                model.RegTime = DateTime.Now;
                model.RegIP=model.LastLoginIP = Common.Tools.GetIP();
                model.LastLoginTime = DateTime.Now;

                bll.Add(model);
                // The ticket name is the UserID as text, which Global.UserID parses back; true
                // makes the ticket persistent.
                System.Web.Security.FormsAuthentication.SetAuthCookie(model.UserID.ToString(), true);

                HttpCookie Cookie = new HttpCookie("12ymuser");
                Cookie.Values["key"] = Server.UrlEncode(model.UserName);
                // This cookie lasts 30 minutes while the ticket persists, so Global.UserName can
                // return "" for a user who is still authenticated.
                Cookie.Expires = DateTime.Now.AddMinutes(30);
                Response.AppendCookie(Cookie); 
                
                Common.Tools.ShowMessage("恭喜您，注册成功，正在转入用户中心！", "User/index.aspx");
            }
        }

    }
}
