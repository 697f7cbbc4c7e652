/*
 * Product search by title keyword "k" and optional category "i", ten per page with "p". The
 * keyword goes through Tools.FilterSql and quote doubling before entering a LIKE clause. Every
 * request with a non-empty keyword, page changes included, is logged with the user name and IP.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.Common;
using System.Text;

namespace Belrolio
{
	public partial class Search : Belrolio.UI.BasePage
	{
		public string PageStr = "";

		protected void Page_Load(object sender, EventArgs e)
		{
			Belrolio.BLL.Product bll = new Belrolio.BLL.Product();

			int c_id;
			int.TryParse(Request["i"], out c_id);
			int index;
			// A missing "p" parses as 0, which is turned into 1 further down.
			int.TryParse(Request["p"], out index);
			string keyword = Request["k"];

			if (!string.IsNullOrEmpty(keyword))
			{
				keyword = Tools.FilterSql(keyword);
			}

			StringBuilder strWhere = new StringBuilder("status>-1 ");
			if (c_id != 0)
				strWhere.Append("and CategoryID=" + c_id.ToString());
			if (!string.IsNullOrEmpty(keyword))
			{
				strWhere.Append(" and title like '%");
				// Doubling single quotes keeps the keyword inside the SQL string literal, so
				// O'Neil becomes '%O''Neil%'.
				strWhere.Append(keyword.Replace("'", "''"));
				strWhere.Append("%'");
			}

			List1.CssText = "l_list";
			List1.AlternateCssText = "l_list bg_color";
			List1.DescriptionSize = 150;
			if (index == 0) index = 1;
			List1.Products = bll.GetList(10, index, strWhere.ToString(), "");

			//“下一页”链接
			PageStr = Tools.PageStr(10, index, bll.GetCount(strWhere.ToString()), "/Search.aspx?i=" + Request["i"] + "&k=" + HttpUtility.UrlEncode(Request["k"]));
			Title = "关键词：" + keyword + Title;
            if (string.IsNullOrEmpty(keyword)) return;
			//记录检索词
			Belrolio.BLL.SearchRecord sr = new BLL.SearchRecord();
			Belrolio.Model.SearchRecord srm = new Model.SearchRecord();
			srm.UserName = Global.UserName;
			srm.IP = Tools.GetIP();
			srm.KeyWord = keyword;
			sr.Add(srm);
		}
	}
}
