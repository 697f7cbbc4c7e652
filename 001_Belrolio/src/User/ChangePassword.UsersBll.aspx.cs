/*
 * Changes the signed-in user's password. The old password typed in is passed through
 * DESEncrypt.Encrypt and compared with the stored value. Only on a match is the new password
 * encrypted the same way and saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio.User
{
    public class ChangePassword : Belrolio.UI.UserBasePage
    {
        protected TextBox txtOldPass;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtNewPass;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected TextBox txtNewPass2;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator CompareValidator1;
        protected Button Button1;
        protected void Button1_Click(object sender, EventArgs e)
        {
            Users bll = new Users();
            Model.User model = bll.GetModel(this.UserID);
            // Stored passwords are kept in Encrypt's output form, so the old password is checked
            // by comparing encrypted text.
            if (Common.DEncrypt.DESEncrypt.Encrypt(txtOldPass.Text) != model.Password)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "wrongOldPassword", "alert('旧密码输入的不正确，请重新输入！');", true);
                return;
            }
            model.Password = Common.DEncrypt.DESEncrypt.Encrypt(this.txtNewPass.Text);
            // Update writes back the whole model loaded above, so every field except Password
            // keeps its stored value.
            bll.Update(model);
            ClientScript.RegisterStartupScript(this.GetType(), "passwordChanged", "alert('密码修改成功！');", true);
        }
    }
}
