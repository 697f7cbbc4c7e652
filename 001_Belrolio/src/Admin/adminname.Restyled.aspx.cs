/*
 * Manages back-office accounts. A repeater lists every account, and two hideable tables serve as
 * forms for adding an account and for changing a password. Repeater1_ItemCommand picks which form
 * is visible or deletes an account by name. Button1_Click creates an account once the name is
 * free, and Button2_Click changes a password after the old one matches. Passwords are always
 * stored as DEncrypt.Encrypt output, and the add and delete paths rebind the list.
 */
namespace Belrolio.Admin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Model;
    using Belrolio.Common.DEncrypt;
    public class AdminName : Belrolio.UI.AdminBasePage {
        protected Repeater Repeater1;
        protected HtmlTable tbAdd;
        protected TextBox txtName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtPass;
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected TextBox txtPass2;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected CompareValidator CompareValidator1;
        protected Button Button1;
        protected HtmlTable tbEdit;
        protected TextBox txtName0;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected TextBox txtPass0;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected TextBox txtPass01;
        protected RequiredFieldValidator RequiredFieldValidator8;
        protected TextBox txtPass02;
        protected RequiredFieldValidator RequiredFieldValidator9;
        protected CompareValidator CompareValidator2;
        protected Button Button2;

        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                MyBind();
            }
        }
        
        private void MyBind() {
            Belrolio.BLL.Admin bll = new Belrolio.BLL.Admin();
            // An empty condition lists every administrator.
            Repeater1.DataSource = bll.GetModelList("");
            Repeater1.DataBind();
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Belrolio.Model.Admin model = new Belrolio.Model.Admin();
            Belrolio.BLL.Admin bll = new Belrolio.BLL.Admin();
            // The name is checked after trimming, the same trimmed value that is stored below.
            if (bll.Exists(txtName.Text.Trim()))
            {
                ClientScript.RegisterStartupScript(GetType(), "accountExists", "alert('该帐号已经存在！');", true);
            }
            else
            {
                // Only the encrypted form is kept. The login page encrypts the typed password the
                // same way and compares the results.
                model.Password = DEncrypt.Encrypt(txtPass.Text);
                model.LastLoginIP = Belrolio.Common.Tools.GetIP();
                // New accounts start with zero logins and the address from Tools.GetIP as their
                // last login IP.
                model.LoginTimes = 0;
                model.UserName = txtName.Text.Trim();
                bll.Add(model);
                MyBind();
                ClientScript.RegisterStartupScript(GetType(), "accountAdded", "alert('ok');", true);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Belrolio.BLL.Admin bll = new Belrolio.BLL.Admin();
            Belrolio.Model.Admin model = bll.GetModel(txtName0.Text.Trim());
             // The typed old password is encrypted and compared with the stored value, so this
             // check relies on Encrypt giving the same output for the same input.
             string old = DEncrypt.Encrypt(txtPass0.Text);
            // An unknown name and a wrong old password both get the same message.
            if (model != null && model.Password == old)
            {
                model.Password = DEncrypt.Encrypt(txtPass01.Text);
                bll.Update(model);
                ClientScript.RegisterStartupScript(GetType(), "passwordChanged", "alert('修改成功');", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "wrongOldPassword", "alert('原密码输入错误');", true);
            }
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Argument 2 opens the add form; 0 opens the edit form for the row's account; any
            // other value deletes that account.
            string cmd=e.CommandArgument.ToString();//命令参数
            if (cmd != "2")
            {
                // The account is identified by the name shown in the row's label, not by an ID.
                string adname = (e.Item.FindControl("lblAdminName") as Label).Text;//获取点击的管理员名称
                if (cmd == "0")//编辑
                {
                    // Prefills the edit form's name, so Button2_Click looks up the chosen account.
                    txtName0.Text = adname;
                    tbAdd.Visible = false;
                    tbEdit.Visible = true;
                }
                else
                {//删除
                    Belrolio.BLL.Admin bll = new Belrolio.BLL.Admin();
                    // Deletes by trimmed name, then rebinds so the row disappears.
                    bll.Delete(adname.Trim());
                    MyBind();
                }
            }
            else
            {
                tbAdd.Visible = true;
                tbEdit.Visible = false;
            }
        }
    }
}
