/*
 * Runs site-wide static page generation chosen by the bare query string: "createindex" rebuilds
 * only the home page, "createall" also rebuilds every category list page and every product detail
 * page. Each case then shows a message and returns to the create page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using Belrolio.BLL;

namespace Belrolio.Admin
{
    public partial class Action : Belrolio.UI.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Uses the whole raw query string, so "Action.aspx?createall" gives "createall", while
            // any added parameter falls to the default case and does nothing.
            switch (Request.QueryString.ToString())
            {
                case "createindex":
                    Tools.SaveURL("/index.aspx", "/");
                    Tools.ShowMessage("首页生成成功！", "/Admin/create.aspx");
                    break;
                case "createall":
                    Tools.SaveURL("/index.aspx", "/");
                    ProductCategory.SaveAllStatic();
                    Create.CreateProduct("");
                    Tools.ShowMessage("所有静态页面生成成功！", "/Admin/create.aspx");
                    break;
                default:
                    break;
            }
        }
    }
}
