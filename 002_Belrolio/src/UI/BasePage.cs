/*
 * Front-end base page that gives each page the site settings from SiteConfig.Instance.
 */
using Belrolio.Config;

namespace Belrolio.UI
{
    /// <summary>
    /// 前台基页
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        public SiteConfigInfo Config = SiteConfig.Instance.ConfigInfo;
    }
}
