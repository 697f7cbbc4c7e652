/*
 * Admin command page that regenerates static HTML. The raw query text picks a command, and the
 * work runs through Tools, ProductCategory and Create. Tools.ShowMessage then sends the admin back
 * to the create page.
 */
namespace Belrolio.Admin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Model;
    using Belrolio.Common;
    using System.Data.OleDb;
    
    public class Action : Belrolio.UI.AdminBasePage {
        protected void Page_Load(object sender, EventArgs e) {
            // The whole query string is the command, so only an exact match such as
            // Action.aspx?createall runs anything. Any other text falls through the switch, and
            // the page does nothing.
            string cmd = Request.QueryString.ToString();
            switch (cmd)
            {
                case "createindex": //首页生成
                    Tools.SaveURL("/index.aspx", "/");
                    Tools.ShowMessage("首页生成成功！", "/Admin/create.aspx");
                    break;
                case "createall": //全部静态化
                    Tools.SaveURL("/index.aspx","/");
                    // Runs after the home page is saved, so a full rebuild refreshes the index
                    // first, then the category pages, then every product page.
                    Belrolio.BLL.ProductCategory.SaveAllStatic();
                    Create.CreateProduct("");
                    Tools.ShowMessage("所有静态页面生成成功！", "/Admin/create.aspx");
                    break;

            }
        }
    }
}
