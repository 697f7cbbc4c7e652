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
		private SiteConfig():base(Tools.PhisicalPath+"/config/Site.config",new SiteConfigInfo()){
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
			object ca1=DataCache.GetCache("autoindex");
			if(ca1 !=null && ((DateTime)ca1).AddMinutes(ConfigInfo.AutoIndex) >=DateTime.Now){
			}
			else{
				DataCache.SetCache("autoindex",DateTime.Now);
				Tools.SaveURL("/index.aspx","/");		
			}

			object ca2=DataCache.GetCache("autolist");
			if(ca2 !=null && ((DateTime)ca2).AddMinutes(ConfigInfo.AutoList) >=DateTime.Now){
			}
			else{
				DataCache.SetCache("autolist",DateTime.Now);
				ProductCategory.SaveAllStatic();
			}

		}
	}



}
