/*
 * Shows admin dashboard counts of products, users, all orders, status-1 orders and recent status-1
 * orders, each queried on every page load through a GetCount call that takes a filter string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Common;
namespace Belrolio.Admin
{
    public class Main : Belrolio.UI.AdminBasePage
    {
        protected HyperLink hlTodayOrder;
        protected HyperLink hlProduct;
        protected HyperLink hlUser;
        protected HyperLink hlOrder;
        protected HyperLink hlPayOrder;
        protected void Page_Load(object sender, EventArgs e)
        {
            Product bllP = new Product();
            // An empty filter string counts every row.
            hlProduct.Text = bllP.GetCount("").ToString();

            Users bllU = new Users();
            hlUser.Text = bllU.GetCount("").ToString();

            Order bllO = new Order();
            hlOrder.Text = bllO.GetCount("").ToString();
            hlPayOrder.Text = bllO.GetCount("status=1").ToString();
            // Counts status-1 orders updated within one day before now, not since midnight.
            hlTodayOrder.Text = bllO.GetCount("status=1 and updatetime>DateAdd(\"d\",-1,Now())").ToString();
        }
    }
}
