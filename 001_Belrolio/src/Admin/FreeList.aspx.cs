/*
 * Admin list of Free records, 20 per page, with sorting and deletion. Page_Load reads the page
 * number and an order code from the query string, maps the code to an ORDER BY clause and passes
 * both to MyBind. MyBind fills the repeater and builds pager links that carry the order code
 * forward. The order drop-down rebinds with the chosen order, and the delete handlers remove
 * records and redirect back to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.BLL;




namespace Belrolio.Admin
{
    public partial class FreeList : Belrolio.UI.AdminBasePage
    {
        public string PageStr;
        /// <summary>
        /// Starts at 1, but Page_Load's TryParse writes 0 when "p" is missing or not numeric; on
        /// postbacks that parse is skipped, so the drop-down rebinds with 1.
        /// </summary>
        private int p = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                int.TryParse(Request.QueryString["p"], out p);
                System.Text.StringBuilder ParPage = new System.Text.StringBuilder();
                string Order = Request.QueryString["order"];
                if (!string.IsNullOrEmpty(Order))
                {
                    // The raw code, not the clause, goes into the pager parameters, e.g.
                    // "order=3&" becomes "?order=3" in the links.
                    ParPage.Append("order=" + Order + "&");
                    switch (Order)
                    {
                        case "1":
                            Order = " addtime desc";
                            break;
                        case "2":
                            Order = " userid desc";
                            break;
                        case "3":
                            Order = " pid desc";
                            break;
                        case "4":
                            Order = " totalfee desc";
                            break;
                        default:
                            // Unknown codes give an empty order string.
                            Order = "";
                            break;
                    }
                }
                MyBind("", ParPage.ToString(), Order);

            }
        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {

            // Trims the trailing separator: "order=3&" becomes "order=3", giving the pager base
            // "FreeList.aspx?order=3", and an empty string stays "FreeList.aspx?".
            if (strPage.EndsWith("&"))
                strPage = strPage.Substring(0, strPage.Length - 1);
            BLL.Free bll = new BLL.Free();
            Repeater1.DataSource = bll.GetList(20, this.p, strWhere, strOrder);

            PageStr = Tools.PageStr(20, this.p, bll.GetCount(strWhere), "FreeList.aspx?" + strPage);
            Repeater1.DataBind();
        }


        protected void ButtonClick(object sender, EventArgs e)
        {

            string id = Request.Form["id"];
            string sql = "";
            string cmd = (sender as Button).CommandArgument;
            switch (cmd)
            {
                case "2"://删除选定
                    List<string> ids = new List<string>();
                    // The posted "id" field holds comma-separated values; only integers are kept,
                    // so "3, x,7" becomes 3,7, and if none remain the IN list is (0) so it is
                    // never empty.
                    foreach (string s in (id ?? "").Split(','))
                    {
                        int v;
                        if (int.TryParse(s.Trim(), out v))
                            ids.Add(v.ToString());
                    }
                    sql = "delete from belrolio_free where id in (" + (ids.Count > 0 ? string.Join(",", ids) : "0") + ")";
                    break;
                default:
                    break;
            }

            DbHelperOle.ExecuteSql(sql);
            // Redirecting reloads the list with a fresh GET, which drops the order and page
            // parameters.
            Response.Redirect("FreeList.aspx");
        }
        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string Order = ddlOrder.SelectedValue;
            switch (Order)
            {
                case "1":
                    Order = " addtime desc";
                    break;
                case "2":
                    Order = " userid desc";
                    break;
                case "3":
                    Order = " pid desc";
                    break;
                case "4":
                    Order = " totalfee desc";
                    break;
                // Unlike Page_Load, unmatched values pass through unchanged as the order text.
                default:
                    break;
            }

            // Pager parameters are empty here, so page links built after this rebind do not carry
            // the chosen order.
            MyBind("", "", Order);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            string CommandArgument = (sender as LinkButton).CommandArgument;
            BLL.Free bll = new BLL.Free();
            int id = 0;
            // A non-numeric argument deletes nothing but still redirects.
            if (int.TryParse(CommandArgument, out id))
            {
                bll.Delete(id);
            }
            // Passing true ends the response at once.
            Response.Redirect("FreeList.aspx", true);
        }


    }
}
