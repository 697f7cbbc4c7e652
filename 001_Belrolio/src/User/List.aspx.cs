/*
 * The member's own product list, built like the admin list but limited to the signed-in user.
 * Filters from the query string, dropdowns and search box become a where fragment and a pager
 * query string. MyBind adds a username condition to the fragment and reads 20 rows per page.
 * Deletes touch only rows carrying this user's name, and the Up button bumps a product at most
 * three times per "up" cookie period.
 */
using System;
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
 

namespace Belrolio.User
{
    public class List : UserBasePage
    {
        /// <summary>
        /// Starts at 1 on every request, and only the first load reads it from the query string.
        /// </summary>
        private int p = 1;
        public string PageStr;

        protected DropDownList ddlCategory;
        protected DropDownList ddlStatus;
        protected DropDownList ddlOrder;
        protected DropDownList ddlSearchKey;
        protected TextBox txtKeyWords;
        protected Button Button4;
        protected Repeater Repeater1;
        protected Button Button7;
        protected ObjectDataSource ObjectDataSource1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"],out p);

                // Conditions carry a leading " and" that MyBind strips. sbPage holds the same
                // filters as name=value& pairs for the pager links.
                StringBuilder sbWhere = new StringBuilder();
                StringBuilder sbPage = new StringBuilder();
                string categoryid = Request.QueryString["categoryid"],
                    strstatus = Request.QueryString["status"];
                int categoryValue, statusValue;
                if (int.TryParse(categoryid, out categoryValue))
                {
                    sbWhere.Append(" and categoryid=" + categoryid);
                    sbPage.Append("categoryid=" + categoryid + "&");
                }
                if (int.TryParse(strstatus, out statusValue))
                {
                    // "0" lists every status above -1. Other numbers must match exactly.
                    if (strstatus == "0") sbWhere.Append(" and status>-1 "); else sbWhere.Append(" and status=" + strstatus);
                    sbPage.Append("status=" + strstatus + "&");
                }
                // The title search applies whenever a title parameter is present. This page has no
                // search type.
                if (!string.IsNullOrEmpty(Request.QueryString["title"]))
                {
                    sbWhere.Append(" and title like '%" + Tools.FilterSql(Request.QueryString["title"]) + "%' ");
                    sbPage.Append("title=" + Tools.FilterSql(Request.QueryString["title"])+ "&");
                }
                string strOrder = Request.QueryString["order"];

                // An unknown code is kept in the pager string but gives an empty order clause.
                if (!string.IsNullOrEmpty(strOrder))
                {
                    sbPage.Append("order=" + strOrder + "&");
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
            if (strWhere.StartsWith(" and"))
            {
                strWhere = strWhere.Substring(4);
            }
            // Single quotes in the user name are doubled for the SQL literal, so O'Neil becomes
            // O''Neil.
            string safeName = (UserName ?? "").Replace("'", "''");
            // The username condition is added on every path. An empty filter becomes "
            // username='…' ", so only this user's products are listed.
            if (string.IsNullOrEmpty(strWhere))
            {
                strWhere = " username='" + safeName + "' ";
            }
            else
            {
                strWhere = strWhere + " and username='" + safeName + "' ";
            }
            if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
            #endregion
            BLL.Product bll = new BLL.Product();
            System.Data.Common.DbDataReader dbr = bll.GetList(20, p, "productid,title,demourl,purchaseintentnum,hits,price,username,status,pathurl",
                strWhere, strOrder);
            Repeater1.DataSource = dbr;
            Repeater1.DataBind();
            dbr.Close();

            // The count uses the user-scoped fragment, so the pager covers only this user's
            // products.
            PageStr = Tools.PageStr(20, p,bll.GetCount(strWhere), "List.aspx?" + strPage );
        }

        #region 批量处理按钮
        /// <summary>
        /// Only the delete action "4" builds a statement here. IDs are rebuilt from the integer
        /// parts of the posted list, or "0" if none remain. The username condition limits the
        /// delete to this user's rows.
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
            switch (cmd)
            {
                case "4":
                    strSql = "delete from belrolio_product where productid in (" + ids + ") and username='" + (UserName ?? "").Replace("'", "''") + "'";
                    break;
            }
            DbHelperOle.ExecuteSql(strSql);

            Tools.ShowMessage("操作成功！", "list.aspx");
        }
        #endregion

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Category filter. MyBind adds the user condition and trims the pager string.
            string strWhere = "categoryid=" + ddlCategory.SelectedValue ;
            MyBind(strWhere, strWhere + "&", "");
        }

        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string where;
            if (ddlStatus.SelectedValue == "0") where = " status>-1 "; else where = "status=" + ddlStatus.SelectedValue;
            MyBind(where, "status=" + ddlStatus.SelectedValue + "&", "");
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sort codes map as on first load. Filters are dropped and the pager string is empty.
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

        protected void Button4_Click(object sender, EventArgs e)
        {
            StringBuilder sbWhere = new StringBuilder();
            StringBuilder sbPage = new StringBuilder(); 
            string categoryid = ddlSearchKey.SelectedValue;
            if (!string.IsNullOrEmpty(categoryid))
            {
                sbWhere.Append(" categoryid=" + categoryid);
                sbPage.Append("categoryid=" + categoryid + "&");
            }
             
            // The title clause is always added, even for empty text, so every search is a LIKE on
            // title. Without a category, its leading " and" is stripped by MyBind.
            sbWhere.Append(" and title like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
            sbPage.Append("title=" + Tools.FilterSql(txtKeyWords.Text) + "&");
             
            MyBind(sbWhere.ToString(), sbPage.ToString(), "");
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string _id = (sender as LinkButton).CommandArgument;

            BLL.Product bll = new BLL.Product();
            int _intid;
            // The delete runs only when GetCount returns a positive count for that ID together
            // with the current user name. The message is shown either way.
            if (int.TryParse(_id, out _intid)
                && bll.GetCount("productid=" + _intid + " and username='" + (UserName ?? "").Replace("'", "''") + "'") > 0)
            {
                bll.Delete(_intid);
            }
            Tools.ShowMessage("指定的信息删除成功！", "List.aspx");
        }

        /// <summary>
        /// The "up" cookie counts bumps. The first click writes "1" expiring in 24 hours. Each
        /// later click adds 1 and moves the expiry to 12 hours from now. At 3 the click is refused
        /// before any bump, and a missing or non-numeric cookie starts again at 1.
        /// </summary>
        protected void btnUp_Click(object sender, EventArgs e)
        {
            int upCount = 0;
            HttpCookie cookie = Request.Cookies["up"];
            if (cookie != null && int.TryParse(cookie.Value, out upCount))
            {
                if (upCount >= 3)
                {
                    Tools.ShowMessage("最近24小时您已经顶了3次了，休息一下，明天再顶吧！", "List.aspx");
                    return;
                }
                cookie.Value = Convert.ToString(upCount + 1);
                cookie.Expires = DateTime.Now.AddHours(12);
                Response.Cookies.Add(cookie);
            }
            else
            {
                cookie = new HttpCookie("up", "1");
                cookie.Expires = DateTime.Now.AddHours(24);
                Response.Cookies.Add(cookie);
            }

            string _id = (sender as LinkButton).CommandArgument;
            BLL.Product bll = new BLL.Product();
            int _intid;
            // Up runs only when the link's argument is numeric, but the success message shows
            // either way.
            if (int.TryParse(_id, out _intid))
            {
                bll.Up(_intid);
            }
            Tools.ShowMessage("该信息成功被顶了一下！", "List.aspx");
        }
    }
}
