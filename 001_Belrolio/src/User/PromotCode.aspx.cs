/*
 * Builds promotional text for the signed-in user from the site configuration: site name and title,
 * description and keywords. It ends with a go.aspx link that carries the user's ID as u.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.Config;
using System.Text;
using Belrolio.UI;

namespace Belrolio.User
{
    public class PromotCode : UserBasePage
    {
        protected TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {
            SiteConfigInfo conf = SiteConfig.Instance.ConfigInfo;

            StringBuilder StrBuilder = new StringBuilder();
            // Only the name line and the keywords are followed by line breaks, so the keywords
            // line comes straight after the description text.
            StrBuilder.Append(conf.SiteName + "," + conf.SiteTitle + "\r\n");
            StrBuilder.Append(conf.Description);
            StrBuilder.Append("主营项目："+conf.KeyWords);
            StrBuilder.Append("\r\n");
            StrBuilder.Append("快来这里轻松体验一把吧："+conf.SiteUrl+"/go.aspx?");
            StrBuilder.Append("u="+UserID);
            TextBox1.Text = StrBuilder.ToString();
        }
    }
}
