/*
 * Master page base that hands derived master pages the site configuration, read per instance.
 */
using System;
namespace Belrolio.UI
{
    public class BaseSiteMaster : System.Web.UI.MasterPage
    {
        public Belrolio.Config.SiteConfigInfo Config = Belrolio.Config.SiteConfig.Instance.ConfigInfo;
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
