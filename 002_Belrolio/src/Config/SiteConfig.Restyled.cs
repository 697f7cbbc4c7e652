/*
 * Keeps one shared SiteConfig, created on the first read of Instance, and its constructor starts a
 * timer that repeats every minute. On each tick the handler compares the times cached under
 * "autoindex" and "autolist" with the AutoIndex and AutoList minute intervals. When an interval
 * has lapsed, it stores the current time and then calls Tools.SaveURL for /index.aspx, or
 * ProductCategory.SaveAllStatic.
 */
using System;
using System.Timers;
using Belrolio.Common;

namespace Belrolio.Config
{
    /// <summary>
    /// 站点配置信息类
    /// </summary>
    public class SiteConfig : ConfigBase
    {
        private static SiteConfig singleton;
        /// <summary>
        /// 1000 * 60 ms is one tick per minute, so intervals are checked only once a minute: with
        /// AutoIndex = 5 a save runs on the first tick at least five minutes after the last one.
        /// </summary>
        private Timer generalConfigTimer = new Timer(1000 * 60);

        private SiteConfig()
            : base(Tools.PhysicalPath + "/config/Site.config", new SiteConfigInfo())
        {
            generalConfigTimer.AutoReset = true;
            generalConfigTimer.Enabled = true;
            generalConfigTimer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            generalConfigTimer.Start();
        }

        public SiteConfigInfo ConfigInfo
        {
            get { return base.ConfigInfo as SiteConfigInfo; }
        }

        public static SiteConfig Instance
        {
            get
            {
                if (singleton == null) { singleton = new SiteConfig(); }
                return singleton;
            }
        }
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            object cachedIndexTime = DataCache.GetCache("autoindex");
            // A missing cache entry counts as due, and an AutoIndex of 0 or less makes every tick
            // due.
            if (cachedIndexTime == null || ((DateTime)cachedIndexTime).AddMinutes(ConfigInfo.AutoIndex) < DateTime.Now)
            {
                DataCache.SetCache("autoindex", DateTime.Now);
                Tools.SaveURL("/index.aspx", "/");
            }
            object cachedListTime = DataCache.GetCache("autolist");
            if (cachedListTime == null || ((DateTime)cachedListTime).AddMinutes(ConfigInfo.AutoList) < DateTime.Now)
            {
                DataCache.SetCache("autolist", DateTime.Now);
                Belrolio.BLL.ProductCategory.SaveAllStatic();
            }
        }
    }
}
