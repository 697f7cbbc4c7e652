/*
 * Gives every page using this master a Config field, filled from the SiteConfig singleton when the
 * master is constructed. The first such access loads the config file and starts its timer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.Config;

namespace Belrolio.UI
{
    public class BaseSiteMaster : System.Web.UI.MasterPage
    {
        public SiteConfigInfo Config = Belrolio.Config.SiteConfig.Instance.ConfigInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
