/*
 * Lists the products posted by the signed-in user, most recently updated first, or shows an
 * empty-state panel when they have none. Visitors who are not signed in get an alert and are sent
 * to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio
{
    public partial class Record : Belrolio.UI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.User.Identity.IsAuthenticated)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "loginFirst", "alert('请先登陆！');document.location='Default.aspx'", true);
                return;
            }


            BLL.User bllUser = new BLL.User();
            Model.User user = new Model.User();
            // The identity name is parsed as the user ID. The cached user record supplies the
            // UserName that products are matched on.
            user = bllUser.GetModelByCache(int.Parse(this.User.Identity.Name), false);
            // The count of the user's products becomes the page size for the next query, so that
            // query returns all of them.
            user.ProductNum = new BLL.Product().GetModelBaseListByUserName(user.UserName, "").Count;

            BasicList1.UpdateTimeShow = true;

            // Panel2 holds the list and is shown only when products exist. Otherwise Panel1 is
            // shown.
            Panel2.Visible = user.ProductNum > 0;
            if (user.ProductNum > 0)
            {
                BLL.Product bllProduct = new BLL.Product();
                // Single quotes in the name are doubled inside the literal, and a null name is
                // treated as empty.
                BasicList1.Products = bllProduct.GetModelBaseList(user.ProductNum, "UserName='" + (user.UserName ?? "").Replace("'", "''") + "'", "updatetime desc");

            }
            else
            {
                Panel1.Visible = true;
            }
        }
    }
}
