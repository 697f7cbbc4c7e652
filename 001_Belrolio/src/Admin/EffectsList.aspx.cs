/*
 * Lists Effect records for administrators, twenty per page, with an optional sort chosen by an
 * order code. On first load, Page_Load reads the page number and the order code from the query
 * string. It maps the code to an ORDER BY fragment and also keeps the raw code in a query prefix,
 * so the pager links carry the sort along. MyBind then fetches the page rows and the total count
 * and writes the pager HTML into PageStr. The drop-down handler rebinds on postback with the
 * chosen sort.
 */
using System;
using System.Linq;
using System.Text;
using Belrolio.Common;
using Belrolio.BLL;
using Belrolio.UI;

namespace Belrolio.Admin
{
    public partial class EffectsList : AdminBasePage
    {
        public string PageStr;
        /// <summary>
        /// Holds the initializer value 1 on postbacks, but int.TryParse writes 0 when "p" is
        /// missing or not numeric.
        /// </summary>
        private int p = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);
                StringBuilder fstr = new StringBuilder();
                string strOrder = Request.QueryString["order"];
                if (!string.IsNullOrEmpty(strOrder))
                {
                    // The raw code, not the SQL fragment, goes into the link prefix: order=2 gives
                    // "order=2&".
                    fstr.Append("order=" + strOrder + "&");
                    switch (strOrder)
                    {
                        case "1":
                            strOrder = " addtime desc";
                            break;
                        case "2":
                            strOrder = " uid desc";
                            break;
                        case "3":
                            strOrder = " pid desc";
                            break;
                        // An unknown code sends no ordering to GetList, yet the prefix still
                        // carries the raw code.
                        default:
                            strOrder = null;
                            break;
                    }
                }
                MyBind("",fstr.ToString(), strOrder);
            }
        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            // Drops the trailing separator: "order=2&" becomes "order=2", giving the link base
            // "EffectsList.aspx?order=2".
            if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
            Effect bll = new Effect();
            Repeater1.DataSource = bll.GetList(20, p,strWhere,strOrder);
            // The page size given here must match the 20 passed to GetList, or the page count and
            // the rows disagree.
            PageStr = Tools.PageStr(20, p, bll.GetCount(strWhere),
                                    "EffectsList.aspx?" + strPage);
            Repeater1.DataBind();
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strOrder=ddlOrder.SelectedValue;

            switch (strOrder)
            {
                case "1":
                    strOrder = " addtime desc";
                    break;
                case "2":
                    strOrder = " uid desc";
                    break;
                case "3":
                    strOrder = " pid desc";
                    break;
            }
            
            // The empty link prefix means pager links built here do not carry the chosen sort.
            MyBind("","", strOrder);
        }
    }
}
