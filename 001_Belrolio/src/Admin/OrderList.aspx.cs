/*
 * Admin order list with paging and an optional status filter. On first load, the "p" and "status"
 * query values become a WHERE fragment and a query-string fragment. MyBind trims both and asks the
 * order BLL for one 20-row page plus the total count for the pager. The status dropdown rebinds
 * through the same MyBind.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.Model;
using Belrolio.BLL;
using System.Text;

namespace Belrolio.Admin
{
	public partial class OrderList : Belrolio.UI.AdminBasePage
	{
		private int p = 1;//当前页

		public string PageStr;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// TryParse writes 0 into p when "p" is missing or not a number, overwriting the
				// initial 1.
				int.TryParse(this.Request.QueryString["p"], out p);
				StringBuilder sbWhere = new StringBuilder();
				StringBuilder sbPage = new StringBuilder();

				string status = this.Request.QueryString["status"];
				if (!string.IsNullOrEmpty(status))
				{
					int statusValue;
					// Only numeric status values reach the WHERE text; a non-numeric one adds no
					// filter but is still carried into the page links.
					if (status == "0")
						sbWhere.Append(" and status=0 ");
					else if (int.TryParse(status, out statusValue))
						sbWhere.Append(" and status=" + statusValue.ToString());
					sbPage.Append("status=" + status + "&");
				}
				MyBind(sbWhere.ToString(), sbPage.ToString(), "");
			}
		}

		private void MyBind(string strWhere, string strPage, string strOrder)
		{
			// Strips the leading " and" (four characters) so the first condition can open the
			// WHERE, turning " and status=0 " into " status=0 ".
			if (strWhere.StartsWith(" and"))
			{
				strWhere = strWhere.Substring(4);
			}
			if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);

			Belrolio.BLL.Order bll = new Belrolio.BLL.Order();
			Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);

			//“下一页”链接
			PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere), "OrderList.aspx?" + strPage);

			Repeater1.DataBind();
		}

		/// <summary>
		/// Page_Load skips parsing on postback, so p keeps its initial 1 and the list goes back to
		/// the first page; values other than "0" and "1" give no filter.
		/// </summary>
		protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
			string strWhere = "";
			if (ddlStatus.SelectedValue == "0")
				strWhere = " status=0 ";
			else if (ddlStatus.SelectedValue == "1")
				strWhere = "status=1";
			MyBind(strWhere, "status=" + ddlStatus.SelectedValue + "&", "");
		}

	}
}
