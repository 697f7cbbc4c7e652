/*
 * Public profile page that loads one user through BLL.Users and copies the fields into labels. The
 * user name is put in front of the page title.
 */
namespace Belrolio {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Model;
    
    public class UserShow : Belrolio.UI.BasePage {
        protected Label txtUserName;
        protected Label txtRealName;
        protected Label txtEmail;
        protected Label txtTel;
        protected Label txtQQ;
        protected Label txtHi;
        protected Label txtMsn;
        protected Label txtBalance;
        protected Label txtRegTime;
        protected Label TxtLastLoginTime;
        
        protected void Page_Load(object sender, EventArgs e) {
            Belrolio.BLL.Users bll=new Users();
            Belrolio.Model.User model;
            int uid;
            // A numeric i selects by id. Otherwise the n parameter is used as a name, so
            // ?i=x&n=bob falls back to the name lookup.
            if (int.TryParse(Request.QueryString["i"], out uid))
            {
                model = bll.GetModel(uid);

            }
            else {
                model = bll.GetModel(Request.QueryString["n"]);
            }
            // When no user is found, the labels keep their markup defaults and the title is
            // unchanged.
            if (model != null)
            {//显示信息
                // The name is prefixed to the title set in markup, so user bob on a page titled "
                // profile" gets "bob profile".
                Title=model.UserName+Title;
                txtUserName.Text = model.UserName;
                txtRealName.Text = model.Realname;
                txtEmail.Text = model.Email;
                txtTel.Text = model.Tel;
                txtQQ.Text = model.QQ;
                txtHi.Text = model.Hi;
                txtMsn.Text = model.Msn;
                txtBalance.Text = model.Balance.ToString();
                txtRegTime.Text = model.RegTime.ToString();
                TxtLastLoginTime.Text = model.LastLoginTime.ToString();

            }
        }
    }
}
