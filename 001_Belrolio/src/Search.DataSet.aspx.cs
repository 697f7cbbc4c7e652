/*
 * Runs a product search driven by three query values: i picks a category, k a keyword and p the
 * page. The filter text always starts with status>-1 and adds a category match and a title match
 * when they are given. That one filter text feeds both the ten-row page handed to the List control
 * and the total count behind the pager links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.UI;
using System.Text;

namespace Belrolio
{
    public class Search : BasePage
    {
        public string PageStr = "";
        protected Belrolio.UserControl.List List1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            int i;
            // A missing or non-numeric i leaves i at 0, which skips the category filter.
            int.TryParse(Request["i"], out i); //栏目
            int p;
            int.TryParse(Request["p"], out p);//页数
            string keyWords = Request["k"]; //关键词
            if (!string.IsNullOrEmpty(keyWords))
            {
                keyWords = Tools.FilterSql(keyWords); //SQL过滤
            }
            StringBuilder sbWhere = new StringBuilder("status>-1 ");
            if (i != 0)
                sbWhere.Append("and CategoryID=" + i.ToString());

            if (!string.IsNullOrEmpty(keyWords))
            {
                sbWhere.Append(" and title like '%");
                sbWhere.Append(keyWords);
                sbWhere.Append("%'");
            }

            List1.CssText = "l_list";
            List1.AlternateCssText = "l_list bg_color";
            List1.DescriptionSize = 150;
            // A missing, invalid or zero p becomes page 1.
            if (p == 0)
                p = 1;
            List1.Products = bll.GetList(10, p, sbWhere.ToString());
            // The pager link carries the raw i and the URL-encoded raw k, not the filtered
            // keyword.
            PageStr = Tools.PageStr(10, p, bll.GetCount(sbWhere.ToString()), "/Search.aspx?i=" + Request["i"] + "&k=" + HttpUtility.UrlEncode(Request["k"]));

            this.Title = "关键词：" + keyWords + this.Title;
        }
    }
}
