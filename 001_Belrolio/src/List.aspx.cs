/*
 * Public product list, optionally limited to one category by "i" and paged by "p". It fills three
 * ten-item side lists and a twelve-tag list. It then shows ten products per page with status above
 * -1 and builds the pager from the filtered count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.Common;

namespace Belrolio
{
	public partial class List : Belrolio.UI.BasePage
	{
		public string CategoryURL = "/List.aspx";
		public string CategoryName = "源码列表";
		public string PageStr = "";

		protected void Page_Load(object sender, EventArgs e)
		{
			int id;
			int.TryParse(Request.QueryString["i"], out id);

			int index;
			// A missing or non-numeric "p" becomes 1, while an explicit "0" stays 0 here and is
			// turned into 1 only for the GetList call.
			if (!int.TryParse(Request.QueryString["p"], out index))
			{
				index = 1;
			}

			if (id != 0)
			{

				Belrolio.BLL.ProductCategory cbll = new Belrolio.BLL.ProductCategory();
				Belrolio.Model.ProductCategory cmodel = cbll.GetModel(id);
				// CategoryURL follows the ID even when no category matches; only the name and page
				// title need a found category.
				CategoryURL = "/" + id.ToString() + "/";

				if (cmodel.CategoryID != 0)
				{
					CategoryName = cmodel.CategoryName;
					Title = CategoryName + Title;
				}
			}


			Belrolio.BLL.Product bll = new Belrolio.BLL.Product();

			//优秀推荐
			BasicList1.Products = bll.GetModelBaseList(10, "status>-1", "updatetime desc,productid desc");

			//最新上架
			BasicList2.Products = bll.GetModelBaseList(10, "status>0", "updatetime desc,productid desc");

			//最受欢迎
			BasicList3.Products = bll.GetModelBaseList(10, "status>-1", "PurchaseIntentNum desc,productid desc");

			Belrolio.BLL.Tag tbll = new Belrolio.BLL.Tag();
			TagsList1.Tags = tbll.GetList(12, "", "");

			string str = "status>-1 ";
			// id is an int, so the category condition is always numeric, e.g. "status>-1  and
			// CategoryID=5".
			if (id != 0)
				str = str + " and CategoryID=" + id.ToString();

			//源码列表
			List1.CssText = "l_list";
			List1.AlternateCssText = "l_list bg_color";
			List1.DescriptionSize = 150;
			List1.Products = bll.GetList(10, (index == 0 ? 1 : index), str, "");

			//“下一页”链接
			string back = "/" + id.ToString() + "/";
			if (id == 0) back = "/List.aspx";
			PageStr = Tools.PageStr(10, index, bll.GetCount(str), "/List.aspx?i=" + id.ToString(), back);
		}
	}
}
