/*
 * Carries the site settings as plain auto-properties with no checks, marked [Serializable].
 * Strings stay null and the two int intervals stay 0 until they are set. SiteConfig reads
 * AutoIndex and AutoList every minute, and a 0 there makes its work run on every tick.
 */
using System;

namespace Belrolio.Config
{
    /// <summary>
    /// 网站设置, 存于 /config/Site.config
    /// </summary>
    [Serializable]
    public class SiteConfigInfo
    {
        public string SiteName { get; set; }
        public string SiteTitle { get; set; }
        public string SiteUrl { get; set; }
        public string InstallDir { get; set; }
        public string Theme { get; set; }
        public string KeyWords { get; set; }
        public string Description { get; set; }
        public string LogoUrl { get; set; }
        public string WebMasterName { get; set; }
        public string ICP { get; set; }
        public string CopyRight { get; set; }
        public string Statistics { get; set; }
        public string ManagerName { get; set; }
        /// <summary>
        /// 首页静态化间隔(分钟)
        /// </summary>
        public int AutoIndex { get; set; }
        /// <summary>
        /// 列表页静态化间隔(分钟)
        /// </summary>
        public int AutoList { get; set; }
    }
}
