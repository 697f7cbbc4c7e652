/*
 * Lists the signed-in user's Effects records thirty per page. It filters BLL.Effects by the UserID
 * from UserBasePage and builds a pager linked to /user/effects.aspx.
 */
namespace Belrolio.User {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Common;
    using Belrolio.Model;
    
    public class Effects : Belrolio.UI.UserBasePage {

        protected Repeater Repeater1;

        public string PageStr = "";
        
        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                int p;
                int.TryParse(Request.QueryString["p"], out p);
                // A missing, non-numeric, zero or negative p is clamped to the first page before
                // it reaches GetList and PageStr.
                if ((p < 1)) p = 1;
                Belrolio.BLL.Effects bll=new Belrolio.BLL.Effects();
                     // The same uid filter goes to both GetList and GetCount, so the pager counts
                     // only this user's rows.
                     Repeater1.DataSource=bll.GetList(30,p,"uid="+UserID,"");
                    PageStr =Belrolio.Common.Tools.PageStr(30,p,bll.GetCount("uid="+UserID),"/user/effects.aspx?");
                   
                    Repeater1.DataBind();
            }
            
        }
    }
}
