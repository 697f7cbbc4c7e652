/*
 * Builds a shareable promotional message from site configuration and puts it in a text box; it
 * ends with a go.aspx link whose u parameter carries the current user's ID.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Config;
using Belrolio.UI;

namespace Belrolio.User
{
    public class PromotCode : UserBasePage
    {
        protected TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteConfigInfo csi = SiteConfig.Instance.ConfigInfo;
            StringBuilder sbstr = new StringBuilder();
            sbstr.Append(csi.SiteName + "," + csi.SiteTitle + "\r\n");
            sbstr.Append(csi.Description);
            // The description has no separator after it, so this text follows it directly.
            sbstr.Append("主营项目：" + csi.KeyWords);
            sbstr.Append("\r\n");
            sbstr.Append("快来这里轻松体验一把吧："+csi.SiteUrl+"/go.aspx?");
            // For example, UserID 42 ends the link with go.aspx?u=42.
            sbstr.Append("u=" + this.UserID);
            TextBox1.Text = sbstr.ToString();
        }
    }
}
