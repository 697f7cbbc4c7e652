/*
 * Admin user list with filters, sorting, paging and bulk actions. On first load, filters come from
 * the query string. On postback they come from the dropdowns and the search box. Each source
 * builds a WHERE fragment whose clauses start with " and ", plus the matching query string for the
 * pager links. MyBind strips the first " and", loads twenty users per page and builds PageStr.
 * ButtonClick updates the status of, or deletes, the checked users, and btnDel_Click deletes a
 * single user. Both then redirect to the bare list.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.BLL;

namespace Belrolio.Admin
{
    public class UserList : Belrolio.UI.AdminBasePage
    {
        protected DropDownList ddlStatus;
        protected DropDownList ddlOrder;
        protected DropDownList ddlSearchType;
        protected TextBox txtKeyWords;
        protected Button Button4;
        protected Repeater Repeater1;
        protected Button Button1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button7;

        /// <summary>
        /// Set from the query string only on first load. A missing or non-numeric value makes it 0;
        /// on postback it stays 1.
        /// </summary>
        private int p = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);

                StringBuilder sb=new StringBuilder();
                StringBuilder sbPage=new StringBuilder();
                string status = Request.QueryString["status"];
                if (!string.IsNullOrEmpty(status))
                {
                    // Status "0" means every user with userstatus above -1. Any other value must
                    // match exactly, and a non-numeric value parses to 0, so "abc" gives " and
                    // userstatus=0".
                    if (status == "0")
                    {
                        sb.Append(" and userstatus>-1 ");
                    }
                    else
                    {
                        int statusValue;
                        int.TryParse(status, out statusValue);
                        sb.Append(" and userstatus=" + statusValue);
                    }
                    // The raw status text is carried into the pager links so later pages keep the
                    // filter.
                    sbPage.Append("status=" + status + "&");
                }
                string searchtype = Request.QueryString["searchtype"];
                if (!string.IsNullOrEmpty(searchtype))
                {
                    // searchtype "0" searches by user name and "1" by email. Other values add no
                    // condition but are still carried in the pager query.
                    if (searchtype == "0")
                    {
                        // FilterSql is applied to the keyword both for the LIKE clause and for the
                        // pager link.
                        sb.Append(" and username like '%" + Tools.FilterSql(Request.QueryString["username"]) + "%' ");
                        sbPage.Append("username=" + Tools.FilterSql(Request.QueryString["username"]) + "&");
                    }
                    else if (searchtype == "1")
                    {
                        sb.Append(" and email like '%" + Tools.FilterSql(Request.QueryString["email"]) + "%' ");
                        sbPage.Append("email=" + Tools.FilterSql(Request.QueryString["email"]) + "&");
                    }
                    sbPage.Append("searchtype=" + searchtype + "&");
                }
                string strOrder = Request.QueryString["order"];
                if (!string.IsNullOrEmpty(strOrder))
                {
                    sbPage.Append("order=" + strOrder + "&");

                    // The pager gets the numeric code before it is mapped. Codes 1–4 choose a
                    // descending column, and anything else falls back to "", the default order.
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

                MyBind(sb.ToString(), sbPage.ToString(), strOrder);
            }
        }

        private void MyBind(string strWhere,string strPage, string strOrder)
        {
            // Removes the leading " and" from query-string fragments. For example, " and
            // userstatus=1  and email like '%a%' " becomes " userstatus=1  and email like '%a%' ".
            // Fragments from ddlStatus have no leading " and" and pass through unchanged.
            if (strWhere.StartsWith(" and"))
            {
                strWhere = strWhere.Substring(4);
            }
            // A trailing '&' is dropped before the text is appended to "UserList.aspx?".
            if (strPage .EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
            Belrolio.BLL.User bll = new Belrolio.BLL.User();
            Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere), "UserList.aspx?" + strPage);
            Repeater1.DataBind();
        }

        public string PageStr;

        protected void ButtonClick(object sender, EventArgs e)
        {
            // The checked boxes named "userid" arrive comma-joined. Only integer entries are kept
            // and rejoined, so "3, x,5" becomes "3,5".
            string userIds = Request.Form["userid"];
            string ids = "";
            if (!string.IsNullOrEmpty(userIds))
            {
                foreach (string item in userIds.Split(','))
                {
                    int id;
                    if (int.TryParse(item.Trim(), out id))
                    {
                        ids += (ids.Length > 0 ? "," : "") + id;
                    }
                }
            }
            // With nothing valid checked, the list becomes "0" so the IN clause still has a value.
            userIds = ids.Length > 0 ? ids : "0";
            string sql="";
            string s= (sender as Button).CommandArgument;
            // The arguments -1, 0 and 1 set userstatus to that value. "2" deletes the users.
            switch (s)
            {
                case "-1":
                case "0":
                case "1":
                    sql = "update belrolio_users set userstatus=" + s + " where userid in (" +userIds + ")";
                    break;
                case "2":
                    sql = "delete from belrolio_users where userid in (" + userIds + ")";
                    break;
            }
            DbHelperOle.ExecuteSql(sql);
            // Redirecting drops any filter, sort or page that was active.
            Response.Redirect("UserList.aspx");
        }
        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string wheres;
            // Follows the same status rule as the query string, without a leading " and", so
            // MyBind leaves it as is.
            if(ddlStatus.SelectedValue=="0") wheres=" userstatus>-1 ";
            else wheres="userstatus="+ddlStatus.SelectedValue;
            MyBind(wheres, "status=" + ddlStatus.SelectedValue + "&", "");
        }
        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strOrder = ddlOrder.SelectedValue;
            // Values 1–4 map to descending columns. Other values are passed on as they stand.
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
            // No filter or pager query is passed, so the chosen sort applies to the full user
            // list.
            MyBind("", "", strOrder);
        }
        protected void Button4_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbPage = new StringBuilder();

            // Builds the same name or email condition as the first load, from the box text. Status
            // and order are not combined with it.
            string searchtype = ddlSearchType.SelectedValue;
            if (!string.IsNullOrEmpty(searchtype))
            {
                if (searchtype == "0")
                {
                    sb.Append(" and username like '%" + Tools.FilterSql(this.txtKeyWords.Text) + "%' ");
                    sbPage.Append("username=" + Tools.FilterSql(this.txtKeyWords.Text) + "&");
                }
                else if (searchtype == "1")
                {
                    sb.Append(" and email like '%" + Tools.FilterSql(this.txtKeyWords.Text) + "%' ");
                    sbPage.Append("email=" + Tools.FilterSql(this.txtKeyWords.Text) + "&");
                }
                sbPage.Append("searchtype=" + searchtype + "&");
            }

            MyBind(sb.ToString(), sbPage.ToString(), "");

        }
        protected void btnDel_Click(object sender, EventArgs e)
        {
            string cmdArg = (sender as LinkButton).CommandArgument;
            Belrolio.BLL.User bll = new Belrolio.BLL.User();
            int userid;
            // A non-numeric argument deletes nothing, but the redirect always happens.
            if (int.TryParse(cmdArg, out userid))
            {
                bll.Delete(userid);
            }
            Response.Redirect("UserList.aspx",true);
        }
    }
}
