/*
 * Lets a signed-in user change their password. The old password entered is encrypted with
 * DESEncrypt and compared with the stored encrypted value. Only when they match is the new
 * password encrypted and saved. Each outcome is reported by an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Common.DEncrypt;
using Belrolio.BLL;
using Belrolio.Model;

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
            Belrolio.BLL.User bll = new Belrolio.BLL.User();
            // UserID comes from UserBasePage, and the full user record is loaded so it can be
            // written back whole.
            Belrolio.Model.User mu = bll.GetModelByCache(this.UserID, true);
            // The comparison is between encrypted forms, so stored passwords must have been
            // produced by this same Encrypt call.
            if (Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(this.txtOldPass.Text) != mu.Password)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "wrongOldPassword", "alert('旧密码输入的不正确，请重新输入！');", true);
            }
            else
            {
                mu.Password = Belrolio.Common.DEncrypt.DESEncrypt.Encrypt(this.txtNewPass.Text);
                // Update saves the whole model with only Password changed.
                bll.Update(mu);
                ClientScript.RegisterStartupScript(this.GetType(), "passwordChanged", "alert('密码修改成功！');", true);
            }
        }
    }
}
