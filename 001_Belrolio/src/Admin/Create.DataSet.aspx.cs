/*
 * Generates static pages from an admin page with two panels. The query string "2" shows the
 * category panel; anything else shows the product panel, with a date range defaulting to the last
 * three days. Each product button builds an extra WHERE fragment. CreateProduct fetches the IDs of
 * products with status above -1 that match it, and Product.SaveStatic writes each detail page. The
 * category buttons call ProductCategory.SaveStatic for the selected items or SaveAllStatic for
 * all. Every handler ends with ShowMessage pointing back to /Admin/create.aspx.
 */
namespace Belrolio.Admin {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Belrolio.BLL;
    using Belrolio.Common;
    
    public class Create : Belrolio.UI.AdminBasePage {
        protected Panel Panel1;
        protected TextBox txtTopNew;
        protected Button btnNew;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnDate;
        protected TextBox txtBeginID;
        protected TextBox txtEndID;
        protected Button btnID;
        protected DropDownList ddlCategory;
        protected Button btnCategory;
        protected Button btnAll;
        protected Panel Panel2;
        protected ListBox lbCate;
        protected Button btnCate;
        protected Button btnCateAll;
        protected ObjectDataSource ObjectDataSource1;
        
        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                // Compares the whole query string, so only a request like create.aspx?2 shows the
                // category panel. Any other query string, or none, shows the product panel.
                if ((Request.QueryString.ToString() == "2")) {
                    Panel2.Visible = true;
                }
                else {
                    Panel1.Visible = true;
                    // Prefills a range from three days ago to today, in the server's short date
                    // format.
                    this.txtBeginDate.Text = DateTime.Now.AddDays(-3).ToShortDateString();
                    this.txtEndDate.Text = DateTime.Now.ToShortDateString();
                }
            }
        }
        
        /// <summary>
        /// strWhere is appended after " status&gt;-1 ", so it must be empty or start with " and".
        /// Button 5 under category, for example, gives " status&gt;-1  and  categoryid=5". Matching
        /// products are processed newest update first.
        /// </summary>
        public static void CreateProduct(string strWhere) {
            Product bll = new Product();
            System.Data.DataTable dtpt = bll.GetList(0, "productid", " status>-1 "+strWhere, " updatetime desc").Tables[0];
            int productId;
            foreach (System.Data.DataRow dr in dtpt.Rows) {
                // Rows whose productid does not parse as an integer are skipped rather than
                // stopping the loop.
                if (int.TryParse(dr["productid"].ToString(), out productId))  Belrolio.BLL.Product.SaveStatic(productId);
            }
        }

        /// <summary>
        /// Non-numeric input does nothing and shows no message. A number N is passed as the first
        /// GetList argument with addtime descending, so the N newest products get their pages
        /// rebuilt.
        /// </summary>
        protected void txtTopNew_Click(object sender, EventArgs e)
        {
            int top;
            if (int.TryParse(this.txtTopNew.Text.Trim(), out top))
            {
                Product bll = new Product();
                System.Data.DataTable dtpt =bll.GetList(top, "productid", " status>-1 ", " addtime desc").Tables[0];
                int productId;
                foreach (System.Data.DataRow dr in dtpt.Rows) {
                    if (int.TryParse(dr["productid"].ToString(), out productId))  Belrolio.BLL.Product.SaveStatic(productId);
                }
                Tools.ShowMessage("最新" + this.txtTopNew.Text + "条详情页面生成成功！", "/Admin/create.aspx");
            }
        }

        protected void btnDate_Click(object sender, EventArgs e)
        {
            DateTime beginDate;
            DateTime endDate;
            // A failed parse leaves the value at DateTime.MinValue, so an empty begin date puts no
            // real lower bound on the range.
            DateTime.TryParse(this.txtBeginDate.Text, out beginDate);
            DateTime.TryParse(this.txtEndDate.Text, out endDate);
            // Dates are written in invariant yyyy-MM-dd HH:mm:ss form between # delimiters. A
            // date-only end value parses to midnight, so the range ends at the start of that day.
            CreateProduct(" and updatetime>=#"+beginDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)+"# and updatetime<=#"+endDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)+"# ");
            Tools.ShowMessage("指定日期之间的详情页面生成成功！", "/Admin/create.aspx");
        }

        protected void btnID_Click(object sender, EventArgs e)
        {
            int beginID;
            int endID;
            // Unparsable input becomes 0, so a blank field yields the bound productid>=0 or
            // productid<=0.
            int.TryParse(this.txtBeginID.Text.Trim(), out beginID);
            int.TryParse(this.txtEndID.Text.Trim(), out endID);
            CreateProduct(" and productid>="+beginID+" and productid<="+endID);
            Tools.ShowMessage("之间的详情页面生成成功！", "/Admin/create.aspx");
        }

        protected void btnCategory_Click(object sender, EventArgs e)
        {
            int categoryID;
            // A missing or non-numeric selection gives category 0.
            int.TryParse(this.ddlCategory.SelectedValue, out categoryID);
            CreateProduct(" and  categoryid="+categoryID);
            Tools.ShowMessage("栏目的商品详情页面生成成功！", "/Admin/create.aspx");
        }

        protected void btnAll_Click(object sender, EventArgs e)
        {
            // An empty fragment leaves only status>-1, so every product not at -1 is rebuilt.
            CreateProduct("");
            Tools.ShowMessage("所有详情页生成成功！", "/Admin/create.aspx");
        }

        protected void btnCate_Click(object sender, EventArgs e)
        {
            int id;
            foreach (System.Web.UI.WebControls.ListItem li in lbCate.Items)
            {
               // Only selected items whose value is an integer are processed.
               if(li.Selected&&  int.TryParse(li.Value, out id))
               {
                   Belrolio.BLL.ProductCategory.SaveStatic(id);
               }
            }
            Tools.ShowMessage("指定列表页第一页生成成功！", "/Admin/create.aspx");
        }

        protected void btnCateAll_Click(object sender, EventArgs e)
        {
                 // Rebuilds the first list page of every category in one call.
                 Belrolio.BLL.ProductCategory.SaveAllStatic();
             
            Tools.ShowMessage("所有列表页第一页生成成功！", "/Admin/create.aspx");
        }
    }
}
