/*
 * Builds one site configuration on first use, read from config/Site.config under the physical
 * path. It also runs a timer that fires every minute, repeating, to rebuild static pages. Each
 * tick checks the last rebuild times kept in DataCache against the AutoIndex and AutoList minute
 * intervals.
 */
using System;
using System.Timers;
using Belrolio.Common;
using Belrolio.BLL;
namespace Belrolio.Config
{
	public class SiteConfig:ConfigBase
	{
		private static SiteConfig singleton;
		System.Timers.Timer  generalConfigTimer = new System.Timers.Timer(1000*60);
		private SiteConfig():base(Tools.PhysicalPath+"/config/Site.config",new SiteConfigInfo()){
			generalConfigTimer.AutoReset=true;
			generalConfigTimer.Enabled=true;
			generalConfigTimer.Elapsed+=new ElapsedEventHandler(Timer_Elapsed);
			generalConfigTimer.Start();
		}

		public static SiteConfig Instance
		{
			get{
				if(singleton==null){
					singleton=new SiteConfig();
				}
				return singleton;
			}
		}

		public SiteConfigInfo ConfigInfo{
			get{
				return base.ConfigInfo as SiteConfigInfo;
			}
		}

		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			object cachedIndexTime=DataCache.GetCache("autoindex");
			// A tick is skipped while the last run plus AutoIndex minutes is not yet past. With
			// AutoIndex 30 and a run at 10:00, ticks through 10:30 do nothing and the next tick
			// rebuilds. A missing cache entry always triggers a rebuild.
			if(cachedIndexTime !=null && ((DateTime)cachedIndexTime).AddMinutes(ConfigInfo.AutoIndex) >=DateTime.Now){
			}
			else{
				DataCache.SetCache("autoindex",DateTime.Now);
				Tools.SaveURL("/index.aspx","/");		
			}

			object cachedListTime=DataCache.GetCache("autolist");
			if(cachedListTime !=null && ((DateTime)cachedListTime).AddMinutes(ConfigInfo.AutoList) >=DateTime.Now){
			}
			else{
				DataCache.SetCache("autolist",DateTime.Now);
				ProductCategory.SaveAllStatic();
			}

		}
	}



}
