/*
 * Shows a member's public profile. The member is looked up by numeric query value i, or by the
 * name in n when i is absent or not a number. The profile boxes are filled only when the returned
 * model has a nonzero UserID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Model;
using Belrolio.BLL;

namespace Belrolio
{
    public partial class UserShow : Belrolio.UI.BasePage 
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            BLL.User u = new BLL.User(); Belrolio.Model.User m;
            int UserID;
            if (int.TryParse(Request.QueryString["i"], out UserID))
            {
                m = u.GetModel(UserID);
            }
            else {
              m =  u.GetModel(Request.QueryString["n"]);
            }
            // A UserID of 0 leaves every box at its markup default.
            if (m.UserID != 0)
            {
                Title = m.UserName + Title;
                txtUserName.Text = m.UserName;
                txtRealName.Text = m.Realname;
                txtEmail.Text = m.Email;
                txtTel.Text = m.Tel;
                txtQQ.Text = m.QQ;
                txtHi.Text = m.Hi;
                txtMsn.Text = m.Msn;
                txtBalance.Text = m.Balance.ToString();
                txtRegTime.Text = m.RegTime.ToString();
                TxtLastLoginTime.Text = m.LastLoginTime.ToString();
            }
           
        }
    }
}
