/*
 * Lists the products of the member whose name is in txtUserName by the time Page_Load runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;

namespace Belrolio
{
    public partial class UserShow : Belrolio.UI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Belrolio.BLL.Product p = new BLL.Product();
            string userName = txtUserName.Text;//Page_Init 按 i 或 n 找到的会员
            // This call passes only the name. Record calls the same method with an extra empty
            // string.
            this.BasicList1.Products = p.GetModelBaseListByUserName(userName);
           
        }
    }
}
