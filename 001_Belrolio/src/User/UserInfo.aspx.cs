/*
 * Lets the signed-in user view and edit their profile. First load fills the form from the User
 * model for UserID. The button loads the model again, overwrites the editable fields and saves it
 * with Update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio.User
{
    public partial class UserInfo : Belrolio.UI.UserBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BLL.User u = new BLL.User();
                Belrolio.Model.User m = u.GetModelByCache(UserID, false);
                txtUserName.Text = m.UserName;
                txtEmail.Text = m.Email;
                txtRealName.Text = m.Realname;
                txtQQ.Text = m.QQ;
                txtHi.Text = m.Hi;
                txtMsn.Text = m.Msn;
                txtTel.Text = m.Tel;
                txtAddress.Text = m.Address;
                txtBalance.Text = m.Balance.ToString();
                txtQuestion.Text = m.Question;
                txtAnswer.Text = m.Answer;
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            BLL.User u = new BLL.User();
            // Loaded again on save, because the model from the first load does not survive between
            // requests.
            Belrolio.Model.User m = u.GetModelByCache(UserID, true);
            // Username and balance are shown but never copied back, so edits to those two boxes
            // are not saved.
            m.Email = txtEmail.Text.Trim();
            m.Realname = txtRealName.Text.Trim();
            m.QQ = txtQQ.Text.Trim();
            m.Hi = txtHi.Text.Trim();
            m.Msn = txtMsn.Text.Trim();
            m.Tel = txtTel.Text.Trim();
            m.Address = txtAddress.Text.Trim();
            m.Question = txtQuestion.Text.Trim();
            m.Answer = txtAnswer.Text.Trim();
            u.Update(m);
            // The startup script shows the alert once the postback page has reloaded.
            ClientScript.RegisterStartupScript(this.GetType(), "infoSaved", "alert('修改成功！');", true);

        }
    }
}
