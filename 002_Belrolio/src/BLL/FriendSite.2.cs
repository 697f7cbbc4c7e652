using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.BLL
{
	/// <summary>
	///FriendSite
	/// </summary>
	public class FriendSite
	{
		private readonly Belrolio.IDAL.IFriendSite dal=DALFactory.DataAccess.CreateFriendSite();

        /// <summary>
        /// 获得最大的ID
        /// </summary>
        public int GetNewID()
        {
            return dal.GetNewID();
        }

		/// <summary>
		/// Add增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.FriendSite model)
		{
			dal.Add(model);
		}

        /// <summary>
        ///Update更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.FriendSite model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// Delete删除一条数据
		/// </summary>
		public void Delete(int SiteID)
		{
			
			dal.Delete(SiteID);
		}
		/// <summary>
		/// GetModel得到一个对象实体
		/// </summary>
		public Belrolio.Model.FriendSite GetModel(int SiteID)
		{
			
			return dal.GetModel(SiteID);
		}

		/// <summary>
		/// GetModelByCache得到一个对象实体，增加缓存
		/// </summary>
		public Belrolio.Model.FriendSite GetModelByCache(int SiteID)
		{
			string CacheKey = "FriendSiteModel-" + SiteID;
			object objModel = Belrolio.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(SiteID);
					if (objModel != null)
					{
						int ModelCache = Belrolio.Common.ConfigHelper.GetConfigInt("ModelCache");
						Belrolio.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (Belrolio.Model.FriendSite)objModel;
		}


		
		/// <summary>
		/// GetList获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// GetFriendSiteList)返回FriendSite实体集合
		/// </summary>
		public List<Belrolio.Model.FriendSite> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			List<Belrolio.Model.FriendSite> friendsitelist = new List<Belrolio.Model.FriendSite>();
			int rowsCount = ds.Tables[0].Rows.Count;
			Belrolio.Model.FriendSite friendsitemodle;
			if (rowsCount > 0)
			{
				for (int n = 0; n < rowsCount; n++)
				{
					friendsitemodle = new Belrolio.Model.FriendSite();
					if (ds.Tables[0].Rows[n]["AddTime"].ToString() != "")
					{
						friendsitemodle.AddTime = DateTime.Parse(ds.Tables[0].Rows[n]["AddTime"].ToString());
					}
					if (ds.Tables[0].Rows[n]["EndTime"].ToString() != "")
					{
						friendsitemodle.EndTime = DateTime.Parse(ds.Tables[0].Rows[n]["EndTime"].ToString());
					}
					if (ds.Tables[0].Rows[n]["Hits"].ToString() != "")
					{
						friendsitemodle.Hits = int.Parse(ds.Tables[0].Rows[n]["Hits"].ToString());
					}
					friendsitemodle.LogoUrl = ds.Tables[0].Rows[n]["LogoUrl"].ToString();
					if (ds.Tables[0].Rows[n]["OrderID"].ToString() != "")
					{
						friendsitemodle.OrderID = int.Parse(ds.Tables[0].Rows[n]["OrderID"].ToString());
					}
					if (ds.Tables[0].Rows[n]["Passed"].ToString() != "")
					{
						if ((ds.Tables[0].Rows[n]["Passed"].ToString() == "1") || (ds.Tables[0].Rows[n]["Passed"].ToString().ToLower() == "true"))
						{
							friendsitemodle.Passed = true;
						}
						else
						{
							friendsitemodle.Passed = false;
						}
					}
					if (ds.Tables[0].Rows[n]["SiteID"].ToString() != "")
					{
						friendsitemodle.SiteID = int.Parse(ds.Tables[0].Rows[n]["SiteID"].ToString());
					}
					friendsitemodle.SiteIntro = ds.Tables[0].Rows[n]["SiteIntro"].ToString();
					friendsitemodle.SiteName = ds.Tables[0].Rows[n]["SiteName"].ToString();
					friendsitemodle.SiteUrl = ds.Tables[0].Rows[n]["SiteUrl"].ToString();
					friendsitelist.Add(friendsitemodle);
				}
			}
			return friendsitelist;
		}

        public DataSet GetAllList()
        {
            return GetList("");
        }

	}
}
