/*
 * Lists the current user's Effect records, 30 per page, filtered by uid equal to UserID, and
 * builds pager links on /user/effects.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Belrolio.User
{
    public partial class Effects : Belrolio.UI.UserBasePage
    {
        public string PageStr = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int p;
                int.TryParse(Request.QueryString["p"], out p);
                // A missing or non-numeric "p" parses to 0 and is raised to 1, as is any negative
                // value.
                if (p < 1) p = 1;
                BLL.Effect bll = new BLL.Effect();
                Repeater1.DataSource = bll.GetList(30, p, "uid=" + UserID, "");
                PageStr = Common.Tools.PageStr(30, p, bll.GetCount("uid=" + UserID), "/user/effects.aspx?");
                Repeater1.DataBind();

            }
        }
    }
}
