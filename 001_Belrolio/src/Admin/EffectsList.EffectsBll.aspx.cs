/*
 * Admin list of Effects records, shown twenty per page in a repeater with a pager string. A first
 * GET reads the page number and a numeric sort code from the query string, maps the code to an
 * ORDER BY fragment and calls MyBind. Choosing a sort in the drop-down posts back and calls MyBind
 * again. MyBind fetches the page from BLL.Effects and builds PageStr from the total count of the
 * same filter.
 */
namespace Belrolio.Admin {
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
    using Belrolio.Common.DEncrypt;
    using Belrolio.Model;
    
    public class EffectsList : Belrolio.UI.AdminBasePage {
        
        /// <summary>
        /// Starts at 1 and stays 1 on postbacks, since only the first GET parses the query.
        /// int.TryParse stores 0 here when p is missing or not a number.
        /// </summary>
        private int p = 1;
        
        public string PageStr;

        protected DropDownList ddlOrder;

        protected Repeater Repeater1;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if ((!IsPostBack))
            {
                int.TryParse(Request.QueryString["p"], out p);
                StringBuilder url = new StringBuilder();
                string order=Request.QueryString["order"];
                if((!string.IsNullOrEmpty(order))){
                    // The raw code, not the mapped fragment, is kept for the pager links, so
                    // order=2 adds "order=2&" and later pages keep the same sort.
                    url.Append("order="+order+"&");
                    switch (order)
                    {
                        case "1":
                            order=" addtime desc";
                            break;
                        case "2":
                            order=" uid desc";
                            break;
                        case "3":
                            order=" pid desc";
                            break;
                        // An unknown code gives an empty order string, which MyBind passes on
                        // unchanged.
                        default:
                            order="";
                            break;
                    }
                
                }
                MyBind("",url.ToString(),order);
            }
        }
        
        private void MyBind(string strWhere,string strPage,string strOrder){
           // Drops the trailing separator, so "order=2&" becomes the pager base
           // EffectsList.aspx?order=2.
           if(strPage.EndsWith("&")) strPage=strPage.Substring(0,strPage.Length-1);
           Belrolio.BLL.Effects bll=new Belrolio.BLL.Effects();
           Repeater1.DataSource=bll.GetList(20,p,strWhere,strOrder);
           PageStr =Belrolio.Common.Tools.PageStr(20,p,bll.GetCount(strWhere),"EffectsList.aspx?"+strPage);
           Repeater1.DataBind();
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string order=ddlOrder.SelectedValue;
            switch (order)
            {
                case "1":
                    order=" addtime desc";
                    break;
                case "2":
                    order=" uid desc";
                    break;
                case "3":
                    order=" pid desc";
                    break;
            }
            // A postback passes an empty page string, so the pager base here is just
            // EffectsList.aspx? and the rows come from page 1.
            MyBind("","",order);
        }
    }
}
