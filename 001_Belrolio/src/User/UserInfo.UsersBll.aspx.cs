/*
 * Shows and edits the signed-in user's profile. The first GET fills every box from the cached user
 * record. The save button reloads the user with GetModel, copies the trimmed contact fields and
 * the security question and answer onto it, and writes it back. User name and balance are shown
 * but never copied back, so this form cannot change them.
 */
namespace Belrolio.User {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Model;
    
    public class UserInfo : Belrolio.UI.UserBasePage {
        protected TextBox txtUserName;
        protected TextBox txtEmail;
        protected TextBox txtRealName;
        protected TextBox txtQQ;
        protected TextBox txtHi;
        protected TextBox txtMsn;
        protected TextBox txtTel;
        protected TextBox txtAddress;
        protected TextBox txtBalance;
        protected TextBox txtQuestion;
        protected TextBox txtAnswer;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e) {
            // Filling the boxes only on the first request keeps the stored values from overwriting
            // the user's edits when the save button posts back.
            if ((!IsPostBack)) {
                Belrolio.BLL.Users bll = new Users();
                Belrolio.Model.User model=bll.GetModelByCache(UserID, false);
                 txtUserName.Text = model.UserName;
                 txtEmail.Text = model.Email;
                 txtRealName.Text = model.Realname;
                 txtQQ.Text = model.QQ;
                 txtHi.Text = model.Hi;
                 txtMsn.Text = model.Msn;
                 txtTel.Text = model.Tel;
                 txtAddress.Text = model.Address;
                 txtBalance.Text = model.Balance.ToString();
                 txtQuestion.Text = model.Question;
                 txtAnswer.Text = model.Answer;
            }
        }
        
        protected void Button1_Click(object sender, EventArgs e) {
            Belrolio.BLL.Users bll = new Users();
            // The model comes fresh from GetModel, so the fields this form does not set, such as
            // Balance and Password, keep their stored values through Update.
            Belrolio.Model.User model = bll.GetModel(UserID);
            model.Email = txtEmail.Text.Trim();
            model.Realname = txtRealName.Text.Trim();
            model.QQ = txtQQ.Text.Trim();
            model.Hi = txtHi.Text.Trim();
            model.Msn = txtMsn.Text.Trim();
            model.Tel = txtTel.Text.Trim();
            model.Address = txtAddress.Text.Trim();
            model.Question = txtQuestion.Text.Trim();
            model.Answer = txtAnswer.Text.Trim();
            bll.Update(model);
            ClientScript.RegisterStartupScript(GetType(), "infoSaved", "alert('修改成功！');", true);
        }
    }
}
