/*
 * Admin dashboard that counts products, users and orders on every load. The order counts cover all
 * orders, orders with status 1, and status-1 orders updated within the last day.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;

namespace Belrolio.Admin
{
	public partial class Main : Belrolio.UI.AdminBasePage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Belrolio.BLL.Product productBLL = new BLL.Product();
			hlProduct.Text = productBLL.GetCount("").ToString();
			Belrolio.BLL.User userBLL = new BLL.User();
			hlUser.Text = userBLL.GetCount("").ToString();
			Belrolio.BLL.Order orderBLL = new BLL.Order();
			hlOrder.Text = orderBLL.GetCount("").ToString();
			hlPayOrder.Text = orderBLL.GetCount("status=1").ToString();
			// The filter is raw SQL text, and the date expression is evaluated by the database as
			// one day before its current time.
			hlTodayOrder.Text = orderBLL.GetCount("status=1 and updatetime>DateAdd(\"d\",-1,Now())").ToString();
		}
	}
}
