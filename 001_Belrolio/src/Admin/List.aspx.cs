/*
 * Admin product list. Filters come from the query string on first load, or from dropdown and
 * search events on postback. Each path turns them into a SQL where fragment, an order clause and a
 * matching query string for the pager, and passes all three to MyBind. MyBind reads one page of 20
 * products into the repeater and writes the pager into PageStr. Batch buttons post the chosen
 * product IDs to ButtonClick, which changes their status or deletes them in one statement, and
 * rebuilds static output for products set to status 0.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.Model;
using Belrolio.BLL;
using System.Collections.Generic;
using System.Text;
using Belrolio.Common;
using Belrolio.UI;

namespace Belrolio.Admin
{
    public class List : AdminBasePage
    {
        /// <summary>
        /// The page object is created anew for each request, so this starts at 1 on every postback.
        /// Only Page_Load assigns it from the query string.
        /// </summary>
        private int p = 1;

        /// <summary>
        /// Filled by MyBind with the output of Tools.PageStr.
        /// </summary>
        public string PageStr;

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
                int.TryParse(Request.QueryString["p"],out p);

                // sbWhere collects conditions that each start with " and", and MyBind strips the
                // first one. sbPage holds the same filters as name=value& pairs so pager links
                // repeat them. For ?categoryid=3&status=2 they become " and categoryid=3 and
                // status=2" and "categoryid=3&status=2&".
                StringBuilder sbWhere = new StringBuilder();
                StringBuilder sbPage = new StringBuilder();
                string categoryid = Request.QueryString["categoryid"],
                    strstatus = Request.QueryString["status"],
                    strsearchtype = Request.QueryString["searchtype"];
                int categoryValue, statusValue;
                // A filter applies only when its value parses as an integer, and the checked raw
                // string is what gets appended.
                if (int.TryParse(categoryid, out categoryValue))
                {
                    sbWhere.Append(" and categoryid=" + categoryid);
                    sbPage.Append("categoryid=" + categoryid + "&");
                }
                if (int.TryParse(strstatus, out statusValue))
                {
                    // Status "0" means every status above -1. Any other number must match exactly.
                    if (strstatus == "0") sbWhere.Append(" and status>-1 "); else sbWhere.Append(" and status=" + strstatus);
                    sbPage.Append("status=" + strstatus + "&");
                }
                // Searchtype "0" matches the title parameter and "1" the username parameter with
                // LIKE. Other values add only searchtype to the pager string.
                if (!string.IsNullOrEmpty(strsearchtype))
                {
                    if (strsearchtype == "0")
                    {
                        sbWhere.Append(" and title like '%" + Tools.FilterSql(Request.QueryString["title"]) + "%' ");
                        sbPage.Append("title=" + Tools.FilterSql(Request.QueryString["title"])+ "&");
                    }
                    else if (strsearchtype == "1")
                    {
                        sbWhere.Append(" and username like '%" + Tools.FilterSql(Request.QueryString["username"]) + "%' ");
                        sbPage.Append("username=" + Tools.FilterSql(Request.QueryString["username"])+ "&");
                    }
                    sbPage.Append("searchtype=" + strsearchtype + "&");
                }

                string strOrder = Request.QueryString["order"];
                // Codes 0 to 4 map to a descending sort column. An unknown code still goes into
                // the pager string but leaves the order clause empty.
                if (!string.IsNullOrEmpty(strOrder))
                {
                    sbPage.Append("order="+ strOrder + "&");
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
                            strOrder = "";
                            break;
                    }
                }
                MyBind(sbWhere.ToString(), sbPage.ToString(), strOrder);
            }
        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            #region 处理查询参数
            // Conditions are built with a leading " and", so dropping the first 4 characters
            // leaves a valid list: " and status=2" becomes " status=2".
            if (strWhere.StartsWith(" and"))
            {
                strWhere = strWhere.Substring(4);
            }
            // Drops the trailing separator, so "categoryid=3&" becomes "categoryid=3" once it
            // follows "List.aspx?".
            if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
            #endregion
            BLL.Product bll = new BLL.Product();
            // Reads page p of 20 rows with only the listed columns. The reader is closed right
            // after DataBind, which has already enumerated it.
            System.Data.Common.DbDataReader dbr = bll.GetList(20, p, "productid,title,demourl,purchaseintentnum,hits,price,username,status,pathurl",
                strWhere, strOrder);
            Repeater1.DataSource = dbr;
            Repeater1.DataBind();
            dbr.Close();

            // The count uses the same where fragment, so the number of pages matches the filtered
            // list.
            PageStr = Tools.PageStr(20, p,bll.GetCount(strWhere), "List.aspx?" + strPage);
        }

        #region 批量处理按钮
        /// <summary>
        /// Each batch button carries its action in CommandArgument. The posted productid list is
        /// rebuilt from its integer parts only, so "5,x,7" becomes "5,7". When nothing numeric
        /// remains it becomes "0", so the IN list is never empty.
        /// </summary>
        protected void ButtonClick(object sender, EventArgs e)
        {
            string ids = Request.Form["productid"],strSql="",cmd=(sender as Button).CommandArgument;
            StringBuilder sbIds = new StringBuilder();
            foreach (string s in (ids ?? "").Split(','))
            {
                int n;
                if (int.TryParse(s, out n)) sbIds.Append(sbIds.Length > 0 ? "," : "").Append(n);
            }
            ids = sbIds.Length > 0 ? sbIds.ToString() : "0";
            // Actions -1 to 2 write that value as the status. Action 3 resets status to 0 only
            // where it is above 0. Action 4 deletes the rows.
            switch (cmd)
            {
                case "-1":
                case "0":
                case "1":
                case "2":
                    strSql = "update belrolio_product set status=" + cmd + " where productid in (" + ids + ")";
                    break;
                case "3":
                    strSql = "update belrolio_product set status=0 where productid in (" + ids + ") and status>0";
                    break;
                case "4":
                    strSql = "delete from belrolio_product where productid in (" + ids + ")";
                    break;
            }
            DbHelperOle.ExecuteSql(strSql);

            // After setting status 0, the affected IDs are read into a list and the reader is
            // closed before SaveStatic runs for each, so no reader stays open during those calls.
            if (cmd == "0")
            {
                BLL.Product bll = new BLL.Product();
                System.Data.Common.DbDataReader dbr = bll.GetList(0, "productid", " productid in(" + ids + ")", " updatetime desc");
                List<int> li = new List<int>();
                while (dbr.Read())
                {
                    li.Add(dbr.GetInt32(0));
                }
                dbr.Close();
                foreach (int _id in li)
                {
                    BLL.Product.SaveStatic(_id);
                }
            }

            Tools.ShowMessage("操作成功！", "list.aspx");
        }
        #endregion

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected category alone becomes the filter. strWhere plus "&" doubles as the
            // pager string, which MyBind trims.
            string strWhere = "categoryid=" + ddlCategory.SelectedValue ;
            MyBind(strWhere, strWhere + "&", "");
        }

        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string where;
            // Same status rule as the query-string path: "0" means any status above -1.
            if (ddlStatus.SelectedValue == "0") where = " status>-1 "; else where = "status=" + ddlStatus.SelectedValue;
            MyBind(where, "status=" + ddlStatus.SelectedValue + "&", "");
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sorts the whole list with no filters. The pager string is empty, so pager links
            // don't keep the chosen order.
            string strOrder = ddlOrder.SelectedValue ;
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
            }
            MyBind("", "",strOrder);
        }

        /// <summary>
        /// Here the category condition has no leading " and". With no category selected, the search
        /// condition's " and" is the one MyBind strips. With category 3 and a title search, the
        /// fragment reads " categoryid=3 and title like '%…%' ".
        /// </summary>
        protected void Button4_Click(object sender, EventArgs e)
        {
            StringBuilder sbWhere = new StringBuilder();
            StringBuilder sbPage = new StringBuilder(); 
            string categoryid = ddlSearchKey.SelectedValue, strsearchtype = ddlSearchType.SelectedValue;
            if (!string.IsNullOrEmpty(categoryid))
            {
                sbWhere.Append(" categoryid=" + categoryid);
                sbPage.Append("categoryid=" + categoryid + "&");
            }
             
            if (!string.IsNullOrEmpty(strsearchtype))
            {
                if (strsearchtype == "0")
                {
                    sbWhere.Append(" and title like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbPage.Append("title=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                else if (strsearchtype == "1")
                {
                    sbWhere.Append(" and username like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbPage.Append("username=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                sbPage.Append("searchtype=" + strsearchtype + "&");
            }

            MyBind(sbWhere.ToString(), sbPage.ToString(), "");
        }

        /// <summary>
        /// Deletes only when the link's argument parses. The redirect ends the response, so nothing
        /// after it runs.
        /// </summary>
        protected void btnDel_Click(object sender, EventArgs e)
        {
            string _id = (sender as LinkButton).CommandArgument;

            BLL.Product bll = new BLL.Product();
            int _intid;
            if (int.TryParse(_id, out _intid))
            {
                bll.Delete(_intid);
            }
            Response.Redirect("List.aspx",true);
        }
    }
}
