/*
 * Admin page listing recorded search terms, 20 per page, with a delete command on each row.
 * Page_Load reads the page number once, and both it and the delete handler rebind through MyBind
 * with no filter or ordering.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.BLL;

namespace Belrolio.Admin
{
	public partial class SearchRecord : Belrolio.UI.AdminBasePage
	{
		private int p = 1; //当前页

		public string PageStr;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				// A missing or non-numeric "p" sets p to 0, replacing the initial 1.
				int.TryParse(this.Request.QueryString["p"], out p);
				MyBind("", "", "");
			}
		}

		private void MyBind(string strWhere, string strPage, string strOrder)
		{
			// Drops one trailing '&' so the pager base URL ends cleanly.
			if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);

			Belrolio.BLL.SearchRecord bll = new Belrolio.BLL.SearchRecord();
			Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);

			//“下一页”链接
			PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere), "SearchRecord.aspx?" + strPage);

			Repeater1.DataBind();
		}

		protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			string action = e.CommandArgument.ToString();
			//操作
			if (action == "1")//删除
			{
				Belrolio.BLL.SearchRecord bll = new BLL.SearchRecord();

				string id = (e.Item.FindControl("Hidden1") as HtmlInputHidden).Value;
				int tID = 0;
				int.TryParse(id, out tID);
				bll.Delete(tID);

				MyBind("", "", "");
			}

		}

	}
}
