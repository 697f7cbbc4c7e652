/*
 * Shows the admin product list 20 rows per page, with filtering, sorting, search and bulk status
 * actions. On first load, the query string is turned into a WHERE fragment and a matching query
 * string for the paging links, each piece starting with " and" or ending with "&". MyBind trims
 * those ends, binds page p from GetList and builds PageStr from GetCount. The dropdown and search
 * handlers rebuild the filter from the controls instead. ButtonClick runs one SQL statement on the
 * checked product IDs, rebuilds static pages when status is set to 0, and redirects back to
 * list.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.Common;
using Belrolio.UI;
using System.Text;
using System.Collections.Generic;

namespace Belrolio.Admin
{
    public class List : AdminBasePage
    {
        #region 属性
        /// <summary>
        /// Page number. Field initializers run on every request and only the first load reads p
        /// from the query string, so postback handlers always bind page 1.
        /// </summary>
        private int p = 1;
        /// <summary>
        /// Paging markup built by MyBind from Tools.PageStr; it stays empty until MyBind runs.
        /// </summary>
        public string PageStr = "";
        #endregion

        protected DropDownList ddlCategory;
        protected DropDownList ddlStatus;
        protected DropDownList ddlOrder;
        protected DropDownList ddlSearchType;
        protected DropDownList ddlSearchKey;
        protected TextBox txtKeyWords;
        protected Button Button4;
        protected Repeater Repeater1;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button5;
        protected Button Button6;
        protected Button Button7;
        protected ObjectDataSource ObjectDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Reads the page number from query string p before MyBind uses it.
                if (int.TryParse(Request.QueryString["p"], out p))
                { }
                string strWhere, strUrl;
                strWhere = "";
                strUrl = "";
                string categoryid = Request.QueryString["categoryid"];
                int categoryNum;
                // A category filter is added only when the value is numeric, and the same number
                // goes into both the WHERE fragment and the paging URL.
                if (!string.IsNullOrEmpty(categoryid) && int.TryParse(categoryid, out categoryNum))
                {
                    strWhere = strWhere + " and categoryid=" + categoryNum;
                    strUrl = strUrl + "categoryid=" + categoryNum + "&";
                }
                string status = Request.QueryString["status"];
                int statusNum;
                if (!string.IsNullOrEmpty(status) && int.TryParse(status, out statusNum))
                {
                    // Status "0" means every status above -1; any other number is an exact match.
                    // So status=2 adds " and status=2", while status=0 adds " and status>-1 ".
                    if (status == "0")
                        strWhere = strWhere + " and status>-1 ";
                    else
                        strWhere = strWhere + " and status=" + statusNum;
                    strUrl = strUrl + "status=" + statusNum + "&";
                }
                string searchtype = Request.QueryString["searchtype"];
                if (!string.IsNullOrEmpty(searchtype))
                {
                    // Search type "0" filters on title and "1" on username. Any other type adds
                    // nothing to the WHERE fragment but is still carried in the paging URL.
                    if (searchtype == "0")
                    {
                        strWhere = strWhere + " and title like '%" + Tools.FilterSql(Request.QueryString["title"]) + "%' ";
                        strUrl = strUrl + "title=" + Tools.FilterSql(Request.QueryString["title"]) + "&";
                    }
                    else if (searchtype == "1")
                    {
                        strWhere = strWhere + " and username like '%" + Tools.FilterSql(Request.QueryString["username"]) + "%' ";
                        strUrl = strUrl + "username=" + Tools.FilterSql(Request.QueryString["username"]) + "&";
                    }
                    strUrl = strUrl + "searchtype=" + searchtype + "&";
                }
                string order = Request.QueryString["order"];
                if (!string.IsNullOrEmpty(order))
                {
                    strUrl = strUrl + "order=" + order + "&";
                    // The numeric code is kept in the URL while the SQL order clause replaces it.
                    // An unknown code gives an empty order, and an absent one leaves order null.
                    switch (order)
                    {
                        case "0":
                            order = " productid desc";
                            break;
                        case "1":
                            order = " Addtime desc";
                            break;
                        case "2":
                            order = " Updatetime desc";
                            break;
                        case "3":
                            order = " hits desc";
                            break;
                        case "4":
                            order = " PurchaseIntentNum desc";
                            break;
                        default:
                            order = "";
                            break;
                    }
                }
                MyBind(strWhere, strUrl, order);
            }
        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            // Strips the leading " and" so the fragment can stand alone. " and categoryid=3 and
            // status=2" becomes " categoryid=3 and status=2".
            if (strWhere.StartsWith(" and"))
            {
                strWhere = strWhere.Substring(4);
            }
            // Drops the final "&" so the paging base reads, for example,
            // "List.aspx?categoryid=3&status=2".
            if (strPage.EndsWith("&"))
                strPage = strPage.Substring(0, strPage.Length - 1);
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            // Binds page p at 20 rows per page.
            Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            // Uses the same page size and the same filter for the total count, so the page links
            // match the rows shown.
            PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere), "List.aspx?" + strPage);
            Repeater1.DataBind();
        }

        /// <summary>
        /// Rebuilds a comma list keeping only the entries that parse as integers. "5,x,7" becomes
        /// "5,7", and null, empty or all-invalid input becomes "0".
        /// </summary>
        private static string SafeIDs(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return "0";
            StringBuilder sb = new StringBuilder();
            foreach (string item in ids.Split(','))
            {
                int id;
                if (int.TryParse(item, out id))
                {
                    if (sb.Length > 0)
                        sb.Append(",");
                    sb.Append(id);
                }
            }
            return sb.Length > 0 ? sb.ToString() : "0";
        }

        protected void ButtonClick(object sender, EventArgs e)
        {
            // Every checked checkbox named productid posts its value, and the values arrive
            // comma-joined.
            string IDStr = SafeIDs(Request.Form["productid"]);
            string strSql = "";
            // The clicked button's CommandArgument picks the action: "-1" to "2" set that status
            // directly, "3" resets to 0, and "4" deletes.
            string strKind = (sender as Button).CommandArgument;
            switch (strKind)
            {
                case "-1":
                case "0":
                case "1":
                case "2":
                    strSql = "update belrolio_product set status=" + strKind + " where productid in (" + IDStr + ")";
                    break;
                case "3":
                    // Only rows whose status is above 0 are changed, so rows at -1 stay hidden.
                    strSql = "update belrolio_product set status=0 where productid in (" + IDStr + ") and status>0";
                    break;
                case "4":
                    strSql = "delete from belrolio_product where productid in (" + IDStr + ")";
                    break;
                default:
                    break;
            }
            DbHelperOle.ExecuteSql(strSql);
            // After setting status 0, the static pages of those same IDs are rebuilt.
            if (strKind == "0")
            {
                //发布后生成静态页
                Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
                DataTable dt = bll.GetList(0, "productid", " productid in(" + IDStr + ")", " updatetime desc").Tables[0];
                foreach (DataRow row in dt.Rows)
                {
                    int id;
                    if (int.TryParse(row["productid"].ToString(), out id))
                        Belrolio.BLL.Product.SaveStatic(id);
                }
            }
            // Redirecting drops every filter and page number, and brings the list back to its
            // first page.
            Response.Redirect("list.aspx");
        }

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            int categoryNum;
            int.TryParse(ddlCategory.SelectedValue, out categoryNum);
            // The fragment has no leading " and", which MyBind accepts because it strips that
            // prefix only when present. Category 5 gives "categoryid=5" and the URL
            // "categoryid=5&".
            string strWhere = "categoryid=" + categoryNum, strUrl = strWhere + "&";
            MyBind(strWhere, strUrl, "");
        }
        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strWhere;
            int statusNum;
            int.TryParse(ddlStatus.SelectedValue, out statusNum);
            // Same rule as the first load: "0" lists every status above -1, and any other value
            // matches exactly.
            if (ddlStatus.SelectedValue == "0")
                strWhere = " status>-1 ";
            else
                strWhere = "status=" + statusNum;
            string strUrl = "status=" + statusNum + "&";
            MyBind(strWhere, strUrl, "");
        }
        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strOrder = ddlOrder.SelectedValue;
            // Unlike the first load, an unknown value passes through unchanged as the order
            // clause. Any status, category or search filter is dropped here.
            switch (strOrder)
            {
                case "0":
                    strOrder = " productid desc";
                    break;
                case "1":
                    strOrder = " Addtime desc";
                    break;
                case "2":
                    strOrder = " Updatetime desc";
                    break;
                case "3":
                    strOrder = " hits desc";
                    break;
                case "4":
                    strOrder = " PurchaseIntentNum desc";
                    break;
                default:
                    break;
            }
            MyBind("", "", strOrder);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            StringBuilder sbWhere, sbUrl;
            sbWhere = new StringBuilder();
            sbUrl = new StringBuilder();
            string categoryid = ddlSearchKey.SelectedValue;
            int categoryNum;
            // The category condition has no leading " and", but each search condition does.
            // Without a category, the WHERE becomes " and title like ..." and MyBind strips the
            // prefix.
            if (!string.IsNullOrEmpty(categoryid) && int.TryParse(categoryid, out categoryNum))
            {
                sbWhere.Append(" categoryid=" + categoryNum);
                sbUrl.Append("categoryid=" + categoryNum + "&");
            }
            string searchtype = ddlSearchType.SelectedValue;
            if (!string.IsNullOrEmpty(searchtype))
            {
                if (searchtype == "0")
                {
                    sbWhere.Append(" and title like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbUrl.Append("title=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                else if (searchtype == "1")
                {
                    sbWhere.Append(" and username like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbUrl.Append("username=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                sbUrl.Append("searchtype=" + searchtype + "&");
            }

            MyBind(sbWhere.ToString(), sbUrl.ToString(), "");
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // The row's LinkButton carries the product ID. A non-numeric ID deletes nothing, and
            // the redirect always ends the response.
            string id = (sender as LinkButton).CommandArgument;
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            int productId;
            if (int.TryParse(id, out productId))
            {
                bll.Delete(productId);
            }
            Response.Redirect("List.aspx", true);
        }
    }
}
