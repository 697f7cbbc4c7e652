/*
 * Regenerates static HTML for products and category lists from admin choices. Each product handler
 * reads matching product ids through Product.GetList, closes the reader and then calls
 * Product.SaveStatic once per id. CreateProduct holds that loop for the filter-based buttons, and
 * the newest-N button repeats it with a row limit. Category buttons call
 * ProductCategory.SaveStatic or SaveAllStatic, and a query string of exactly "2" shows the
 * category panel instead of the product panel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.BLL;

namespace Belrolio.Admin
{
    public partial class Create : Belrolio.UI.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString.ToString() == "2")
                {
                    Panel2.Visible = true;
                }
                else
                {
                    Panel1.Visible = true;
                    // Default range runs from three days ago through today, e.g. on the 10th it is
                    // the 7th to the 10th.
                    txtBeginDate.Text = DateTime.Now.AddDays(-3).ToShortDateString();
                    txtEndDate.Text = DateTime.Now.ToShortDateString();
                }
            }
        }

        /// <summary>
        /// 生成详情页面
        /// </summary>
        /// <param name="strWhere"></param>
        public static void CreateProduct(string strWhere)
        {

            Product p = new Product();
            // strWhere is appended after " status>-1 ", so it must begin with "and"; an empty
            // string selects every product with status above -1, newest update first.
            System.Data.Common.DbDataReader dr = p.GetList(0, "productid", " status>-1 " + strWhere, " updatetime desc");
            // All ids are collected and the reader is closed before any page is saved, so
            // SaveStatic never runs while the reader is still open.
            List<int> Ids = new List<int>();
            while (dr.Read())
            {
                Ids.Add(dr.GetInt32(0));
            }
            dr.Close();
            foreach (var item in Ids)
            {
                Product.SaveStatic(item);
            }
        }
        protected void txtTopNew_Click(object sender, EventArgs e)
        {
            int top;
            // Non-numeric input skips generation and shows no message; this list is ordered by
            // addtime, not updatetime.
            if (int.TryParse(txtTopNew.Text.Trim(), out top))
            {
                Product p = new Product();
                System.Data.Common.DbDataReader dr = p.GetList(top, "productid", " status>-1 ", " addtime desc");
                List<int> Ids = new List<int>();
                while (dr.Read())
                {
                    Ids.Add(dr.GetInt32(0));
                }
                dr.Close();
                foreach (var item in Ids)
                {
                    Product.SaveStatic(item);
                }
                Tools.ShowMessage("最新" + txtTopNew.Text + "条详情页面生成成功！", "/Admin/create.aspx");
            }
        }
        protected void btnDate_Click(object sender, EventArgs e)
        {
            DateTime beginDate, endDate;
            if (DateTime.TryParse(txtBeginDate.Text, out beginDate) && DateTime.TryParse(txtEndDate.Text, out endDate))
            {
                // The end date gets one day added and is compared with <, so the whole end day is
                // included: begin on the 1st and end on the 3rd select updatetime >= the 1st and <
                // the 4th. The # marks delimit date literals.
                CreateProduct(" and updatetime>=#" + beginDate.ToString("yyyy-MM-dd") + "# and updatetime<#" + endDate.AddDays(1).ToString("yyyy-MM-dd") + "# ");
            }
            // Shown whether or not both dates parsed.
            Tools.ShowMessage("指定日期之间的详情页面生成成功！", "/Admin/create.aspx");
        }
        protected void btnID_Click(object sender, EventArgs e)
        {
            int beginId, endId;
            // TryParse leaves 0 on bad or blank input, so a blank end id gives the range
            // productid>=begin and productid<=0.
            int.TryParse(txtBeginID.Text, out beginId);
            int.TryParse(txtEndID.Text, out endId);
            CreateProduct(" and productid>=" + beginId + " and productid<=" + endId);
            Tools.ShowMessage("之间的详情页面生成成功！", "/Admin/create.aspx");
        }
        protected void btnCategory_Click(object sender, EventArgs e)
        {
            int categoryId;
            // An unparseable selection gives categoryid=0.
            int.TryParse(ddlCategory.SelectedValue, out categoryId);
            CreateProduct(" and  categoryid=" + categoryId);
            Tools.ShowMessage("栏目的商品详情页面生成成功！", "/Admin/create.aspx");
        }
        protected void btnAll_Click(object sender, EventArgs e)
        {
            CreateProduct("");
            Tools.ShowMessage("所有详情页生成成功！", "/Admin/create.aspx");
        }

        protected void btnCate_Click(object sender, EventArgs e)
        {
            int v;
            foreach (ListItem item in lbCate.Items)
            {
                // Only items that are selected and have a numeric value are rebuilt.
                if (item.Selected && int.TryParse(item.Value, out v))
                {
                    ProductCategory.SaveStatic(v);
                }
            }
            Tools.ShowMessage("指定列表页第一页生成成功！", "/Admin/create.aspx");
        }
        protected void btnCateAll_Click(object sender, EventArgs e)
        {
            ProductCategory.SaveAllStatic();
            Tools.ShowMessage("所有列表页第一页生成成功！", "/Admin/create.aspx");
        }
    }
}
