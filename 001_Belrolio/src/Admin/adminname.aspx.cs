/*
 * Manages administrator accounts. A repeater lists every account, and the add form creates an
 * account after checking that the trimmed name is unused. The edit form changes a password only
 * when the old one matches. Passwords are stored as DEncrypt.Encrypt output, so the old password
 * is checked by encrypting the typed value and comparing the two strings. Repeater commands switch
 * between the add and edit tables or delete an account by the name shown in its row.
 */
using System;
using Belrolio.Common;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Belrolio.Admin
{
    public partial class AdminName : AdminBasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                MyBind();
            }
        }

        /// <summary>
        /// An empty filter lists all accounts; this runs again after each add and delete so the
        /// list shows the change.
        /// </summary>
        private void MyBind()
        {
            BLL.Admin admin = new BLL.Admin();
            Repeater1.DataSource = admin.GetList("");
            Repeater1.DataBind();
        }
        /// <summary>
        /// 添加账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            Model.Admin admin = new Model.Admin();
             BLL.Admin bll = new BLL.Admin();
            // The name is trimmed both for this check and for storage, so " bob" and "bob" count
            // as the same account.
            if (bll.Exists(txtName.Text.Trim()))
            {
                ClientScript.RegisterStartupScript(GetType(), "accountExists", "alert('该帐号已经存在！');", true);
            }
            else
            {
                // The password is stored untrimmed, unlike the name, and LoginTimes starts at
                // zero.
                admin.Password = Common.DEncrypt.DEncrypt.Encrypt(txtPass.Text);
                admin.LastLoginIP = Common.Tools.GetIP();
                admin.LoginTimes = 0;
                admin.UserName = txtName.Text.Trim();

                bll.Add(admin);
                MyBind();
                ClientScript.RegisterStartupScript(GetType(), "accountAdded", "alert('ok');", true);
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            BLL.Admin bll = new BLL.Admin();
           Model.Admin admin = bll.GetModel(txtName0.Text.Trim());
            // The check works only if Encrypt gives the same output every time for the same input.
            string strPass = Common.DEncrypt.DEncrypt.Encrypt(txtPass0.Text);
            if (admin.Password == strPass)
            {
                admin.Password = Common.DEncrypt.DEncrypt.Encrypt(txtPass01.Text);
                bll.Update(admin);
                ClientScript.RegisterStartupScript(GetType(), "passwordChanged", "alert('修改成功');", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "wrongOldPassword", "alert('原密码输入错误');", true);
            }
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string command = e.CommandArgument.ToString();
           
            // Codes: "2" shows the add table, "0" copies the row's name into the edit form, and
            // any other value deletes that account.
            if (command != "2" )
            {
                string adminName = ((Label)(e.Item.FindControl("lblAdminName"))).Text;
                if (command == "0")
                {
                    // Button2 later looks up the account by this name.
                    txtName0.Text = adminName;
                    tbAdd.Visible = false;
                    tbEdit.Visible = true;
                }
                else
                {
                    BLL.Admin bll = new BLL.Admin();
                    bll.Delete(adminName);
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
