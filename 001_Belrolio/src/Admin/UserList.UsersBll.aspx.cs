/*
 * Admin user list, twenty per page, with filters by status, by username or email search, and a
 * choice of sort order. Page_Load rebuilds the filter from the query string, while the dropdowns
 * and the search button rebuild it from controls. All of them feed MyBind, whose PageStr links
 * carry the same keys (status, username, email, searchtype, order), so paging returns through
 * Page_Load with the filter intact. ButtonClick applies a bulk status change or delete to the
 * checked users and redirects to the unfiltered list; btnDel_Click deletes one user.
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

namespace Belrolio.Admin
{
    public partial class UserList : Belrolio.UI.AdminBasePage
    {
        /// <summary>
        /// Page number. It is reset to 1 on every request, so postback handlers always bind page
        /// one.
        /// </summary>
        int p = 1;
        public string PageStr;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);
                System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
                System.Text.StringBuilder sbPage = new System.Text.StringBuilder();
                string u_status = Request.QueryString["status"];
                if (!string.IsNullOrEmpty(u_status))
                {
                    // Status 0 means every user whose userstatus is above -1. Users at -1 appear
                    // only when status=-1 is asked for.
                    if (u_status == "0")
                        sbWhere.Append(" and userstatus>-1 ");
                    else
                    {
                        int status;
                        // A non-numeric status adds no filter but is still copied into the pager
                        // query.
                        if (int.TryParse(u_status, out status))
                            sbWhere.Append(" and userstatus=" + status);
                    }
                    sbPage.Append("status=" + u_status + "&");
                }
                string searchtype = Request.QueryString["searchtype"];
                if (!string.IsNullOrEmpty(searchtype))
                {
                    if (searchtype == "0")
                    {
                        // The search text goes through Tools.FilterSql for both the where fragment
                        // and the pager query, so later pages repeat the same search.
                        sbWhere.Append(" and username like '%" + Tools.FilterSql(Request.QueryString["username"]) + "%' ");
                        sbPage.Append("username=" + Tools.FilterSql(Request.QueryString["username"]) + "&");
                    }
                    else if (searchtype == "1")
                    {
                        sbWhere.Append(" and email like '%" + Tools.FilterSql(Request.QueryString["email"]) + "%' ");
                        sbPage.Append("email=" + Tools.FilterSql(Request.QueryString["email"]) + "&");
                    }

                    // searchtype is added to the pager query so Page_Load can tell which search
                    // term to rebuild from the link.
                    sbPage.Append("searchtype=" + searchtype + "&");
                }
                string strOrder = Request.QueryString["order"];
                //排序类型
                if (!string.IsNullOrEmpty(strOrder))
                {
                    // The pager keeps the order code, while the switch turns it into a sort
                    // clause. For example, order=3 sorts by logintimes descending, and an unknown
                    // code clears the ordering.
                    sbPage.Append("order=" + strOrder + "&");
                    switch (strOrder)
                    {
                        case "1":
                            strOrder = " regtime desc";
                            break;
                        case "2":
                            strOrder = " lastlogintime desc";
                            break;
                        case "3":
                            strOrder = " logintimes desc";
                            break;
                        case "4":
                            strOrder = " balance desc";
                            break;
                        default:
                            strOrder = "";
                            break;
                    }
                }
                MyBind(sbWhere.ToString(), sbPage.ToString(), strOrder);

            }
        }

        protected void ButtonClick(object sender, EventArgs e)
        {
            // Checkbox values posted under the name userid arrive as one comma-joined string, for
            // example '3, 7,x'.
            string uids = Request.Form["userid"];
            //只保留数字ID
            System.Collections.Generic.List<string> idList = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(uids))
            {
                foreach (string s in uids.Split(','))
                {
                    int uid;
                    // Keeps only entries that parse as integers, so '3, 7,x' yields 3 and 7,
                    // re-joined as '3,7'.
                    if (int.TryParse(s.Trim(), out uid)) idList.Add(uid.ToString());
                }
            }
            // With nothing valid checked, the list becomes '0', so the IN clause always has one
            // value.
            uids = idList.Count > 0 ? string.Join(",", idList.ToArray()) : "0";
            string sql = "";
            // Each action button carries its code: -1, 0 and 1 are written straight into
            // userstatus, and 2 deletes the rows.
            string cmd = (sender as Button).CommandArgument;  //获取点击那个按钮
            switch (cmd)
            {
                case "-1":
                case "0":
                case "1":
                    sql = "update belrolio_users set userstatus=" + cmd + " where userid in (" + uids + ")";
                    break;
                case "2":
                    sql = "delete from belrolio_users where userid in (" + uids + ")";
                    break;
            }
            DbHelperOle.ExecuteSql(sql);
            // The redirect drops any filter and repaints from a fresh GET, so refreshing the
            // browser does not resubmit the action.
            Response.Redirect("UserList.aspx");

        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            // Cuts the leading ' and' from the first fragment only. With two fragments, ' and
            // userstatus=1 and email like ...' keeps the inner ' and' that joins them.
            if (strWhere.StartsWith(" and"))
            {
                strWhere = strWhere.Substring(4);
            }
            if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);

            Belrolio.BLL.Users bll = new Belrolio.BLL.Users();

            this.Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            this.PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere), "UserList.aspx?" + strPage);
            this.Repeater1.DataBind();
        }

        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection 0 lists every user above -1; any other value filters on that exact
            // userstatus.
            string strWhere = ddlStatus.SelectedValue == "0" ? " userstatus>-1 " : "userstatus=" + ddlStatus.SelectedValue;
            MyBind(strWhere, "status=" + ddlStatus.SelectedValue + "&", "");
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strOrder = ddlOrder.SelectedValue;
            switch (strOrder)
            {
                case "1":
                    strOrder = " regtime desc";
                    break;
                case "2":
                    strOrder = " lastlogintime desc";
                    break;
                case "3":
                    strOrder = " logintimes desc";
                    break;
                case "4":
                    strOrder = " balance desc";
                    break;
            }
            // Binds with no filter and an empty pager query, so any status or search in effect is
            // not kept, and the pager links do not carry the sort.
            MyBind("", "", strOrder);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            System.Text.StringBuilder sbPage = new System.Text.StringBuilder();
            // Builds the same search fragments as Page_Load, but from the search-type dropdown and
            // the keyword box; status and order are not kept.
            string searchtype = ddlSearchType.SelectedValue;
            if (!string.IsNullOrEmpty(searchtype))
            {
                if (searchtype == "0")
                {
                    sbWhere.Append(" and username like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbPage.Append("username=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                else if (searchtype == "1")
                {
                    sbWhere.Append(" and email like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    sbPage.Append("email=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }

                sbPage.Append("searchtype=" + searchtype + "&");
            }
            MyBind(sbWhere.ToString(), sbPage.ToString(), "");
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string s = (sender as LinkButton).CommandArgument;
            Belrolio.BLL.Users bll = new Belrolio.BLL.Users();
            int id;
            // A non-numeric argument skips the delete but still redirects.
            if (int.TryParse(s, out id))
            {
                bll.Delete(id);
            }
            Response.Redirect("UserList.aspx", true);
        }
    }
}
