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
        int p = 1;
        public string PageStr;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);
                System.Text.StringBuilder strWher = new System.Text.StringBuilder();
                System.Text.StringBuilder strPage = new System.Text.StringBuilder();
                string u_status = Request.QueryString["status"];
                if (!string.IsNullOrEmpty(u_status))
                {
                    if (u_status == "0")
                        strWher.Append(" and userstatus>-1 ");
                    else
                    {
                        int status;
                        if (int.TryParse(u_status, out status))
                            strWher.Append(" and userstatus=" + status);
                    }
                    strPage.Append("status=" + u_status + "&");
                }
                string u_order = Request.QueryString["searchtype"];
                if (!string.IsNullOrEmpty(u_order))
                {
                    if (u_order == "0")
                    {
                        strWher.Append(" and username like '%" + Tools.FilterSql(Request.QueryString["username"]) + "%' ");
                        strPage.Append("username=" + Tools.FilterSql(Request.QueryString["username"]) + "&");
                    }
                    else if (u_order == "1")
                    {
                        strWher.Append(" and email like '%" + Tools.FilterSql(Request.QueryString["email"]) + "%' ");
                        strPage.Append("email=" + Tools.FilterSql(Request.QueryString["email"]) + "&");
                    }

                    strPage.Append("searchtype=" + u_order + "&");
                }
                string u_order2 = Request.QueryString["order"];
                //排序类型
                if (!string.IsNullOrEmpty(u_order2))
                {
                    strPage.Append("order=" + u_order2 + "&");
                    switch (u_order2)
                    {
                        case "1":
                            u_order2 = " regtime desc";
                            break;
                        case "2":
                            u_order2 = " lastlogintime desc";
                            break;
                        case "3":
                            u_order2 = " logintimes desc";
                            break;
                        case "4":
                            u_order2 = " balance desc";
                            break;
                        default:
                            u_order2 = "";
                            break;
                    }
                }
                MyBind(strWher.ToString(), strPage.ToString(), u_order2);

            }
        }

        protected void ButtonClick(object sender, EventArgs e)
        {
            string uids = Request.Form["userid"];
            //只保留数字ID
            System.Collections.Generic.List<string> idList = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(uids))
            {
                foreach (string s in uids.Split(','))
                {
                    int uid;
                    if (int.TryParse(s.Trim(), out uid)) idList.Add(uid.ToString());
                }
            }
            uids = idList.Count > 0 ? string.Join(",", idList.ToArray()) : "0";
            string sql = "";
            string cz = (sender as Button).CommandArgument;  //获取点击那个按钮
            switch (cz)
            {
                case "-1":
                case "0":
                case "1":
                    sql = "update belrolio_users set userstatus=" + cz + " where userid in (" + uids + ")";
                    break;
                case "2":
                    sql = "delete from belrolio_users where userid in (" + uids + ")";
                    break;
            }
            DbHelperOle.ExecuteSql(sql);
            Response.Redirect("UserList.aspx");

        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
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
            string sql = ddlStatus.SelectedValue == "0" ? " userstatus>-1 " : "userstatus=" + ddlStatus.SelectedValue;
            MyBind(sql, "status=" + ddlStatus.SelectedValue + "&", "");
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sql = ddlOrder.SelectedValue;
            switch (sql)
            {
                case "1":
                    sql = " regtime desc";
                    break;
                case "2":
                    sql = " lastlogintime desc";
                    break;
                case "3":
                    sql = " logintimes desc";
                    break;
                case "4":
                    sql = " balance desc";
                    break;
            }
            MyBind("", "", sql);
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder strWher = new System.Text.StringBuilder();
            System.Text.StringBuilder strPage = new System.Text.StringBuilder();
            string u_order = ddlSearchType.SelectedValue;
            if (!string.IsNullOrEmpty(u_order))
            {
                if (u_order == "0")
                {
                    strWher.Append(" and username like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    strPage.Append("username=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }
                else if (u_order == "1")
                {
                    strWher.Append(" and email like '%" + Tools.FilterSql(txtKeyWords.Text) + "%' ");
                    strPage.Append("email=" + Tools.FilterSql(txtKeyWords.Text) + "&");
                }

                strPage.Append("searchtype=" + u_order + "&");
            }
            MyBind(strWher.ToString(), strPage.ToString(), "");
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string s = (sender as LinkButton).CommandArgument;
            Belrolio.BLL.Users bll = new Belrolio.BLL.Users();
            int id;
            if (int.TryParse(s, out id))
            {
                bll.Delete(id);
            }
            Response.Redirect("UserList.aspx", true);
        }
    }
}
