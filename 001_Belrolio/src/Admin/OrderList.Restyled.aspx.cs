/*
 * Lists orders twenty per page in an admin repeater, optionally filtered by status. On first load
 * Page_Load reads the page number and status from the query string; on postback the status
 * dropdown sets the filter instead. Both paths build a where fragment and a pager query fragment
 * and hand them to MyBind. MyBind trims both, fetches the page of rows and the total count, and
 * fills PageStr with pager links that carry the status forward.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.Model;

namespace Belrolio.Admin
{
    public class OrderList : Belrolio.UI.AdminBasePage
    {
        protected DropDownList ddlStatus;
        protected Repeater Repeater1;
        /// <summary>
        /// Current page number. Each request gets a new page object, so on postbacks this is back
        /// to 1 and the dropdown handler always binds page one.
        /// </summary>
        private int p = 1;
        public string PageStr;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // When p is missing or not a number, TryParse writes 0 into p instead of leaving
                // the initial 1.
                int.TryParse(Request.QueryString["p"], out p);
                
                StringBuilder sbWhere = new StringBuilder();
                StringBuilder sbPage = new StringBuilder();

                string status = Request.QueryString["status"];
                if( !string.IsNullOrEmpty(status))
                {
                    if (status == "0")
                        sbWhere.Append(" and status=0 ");
                    else
                    {
                        int statusValue;
                        // A non-numeric status parses to 0. For example, status=abc filters on
                        // status=0 while the pager query still carries status=abc.
                        int.TryParse(status, out statusValue);
                        sbWhere.Append(" and status=" + statusValue.ToString());
                    }

                    // The raw status goes into the pager query, so links to other pages rebuild
                    // the same filter on their first load.
                    sbPage.Append("status="+status+"&");
                }

                MyBind(sbWhere.ToString(), sbPage.ToString(), "");
            }
        }
        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            
                // Fragments are built with a leading ' and' so they can be chained. Cutting the
                // first 4 characters turns ' and status=2 ' into ' status=2 '.
                if (strWhere.StartsWith(" and"))
                {
                    strWhere = strWhere.Substring(4);
                }
                // Drops the trailing separator, so 'status=2&' becomes 'status=2' and the pager
                // base becomes 'OrderList.aspx?status=2'.
                if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
                

            BLL.Order bll = new BLL.Order();
            this.Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            PageStr = Belrolio.Common.Tools.PageStr(20, p, bll.GetCount(strWhere), "OrderList.aspx?" + strPage);
            this.Repeater1.DataBind();
        }
        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strwhere = "";
            // Only 0 and 1 produce a filter. Any other selected value lists all orders, while the
            // pager query still names that status.
            if (ddlStatus.SelectedValue == "0")strwhere = " status=0 ";
            else if (ddlStatus.SelectedValue == "1")strwhere = "status=1";
            MyBind(strwhere, "status=" + ddlStatus.SelectedValue + "&", "");
        }
    }
}
