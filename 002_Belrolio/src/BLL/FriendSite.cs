/*
 * Wraps friend-site record access in a business layer whose methods forward to a data-access
 * object created once per instance by the factory. GetModelByCache puts an application cache in
 * front of GetModel, and GetAllList reuses GetList.
 */
using System;
using System.Collections.Generic;
using Belrolio.Model;
using Belrolio.IDAL;
using Belrolio.DALFactory;
namespace Belrolio.BLL
{
	/// <summary>
	/// FriendSite
	/// </summary>
	public class FriendSite
	{
		/// <summary>
		/// Every method below delegates to this implementation, which the factory picks when the
		/// instance is constructed.
		/// </summary>
		private readonly IFriendSite dal=DataAccess.CreateFriendSite();
		public FriendSite()
		{}
		#region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetNewID()
        {
            return dal.GetNewID();
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.FriendSite model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.FriendSite model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int SiteID)
		{
			
			dal.Delete(SiteID);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.FriendSite GetModel(int SiteID)
		{
			return dal.GetModel(SiteID);
		}

		/// <summary>
		/// 得到一个对象实体，缓存
		/// </summary>
		public Belrolio.Model.FriendSite GetModelByCache(int SiteID)
		{
			
			// One cache entry per record: id 7 gives the key "FriendSiteModel-7".
			string CacheKey = "FriendSiteModel-" + SiteID;
			object objModel = Belrolio.Common.DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// Any exception from the data layer, the config read or the cache write is
				// swallowed, so a failure returns null instead of throwing.
				try
				{
					objModel = dal.GetModel(SiteID);
					if (objModel != null)
					{
						// The "ModelCache" setting is the number of minutes the entry lives;
						// TimeSpan.Zero means the expiry is absolute, with no sliding renewal.
						int ModelCache = Belrolio.Common.ConfigHelper.GetConfigInt("ModelCache");
						// Only non-null results are stored, so looking up an id that does not
						// exist hits the database on every call.
						Belrolio.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (Belrolio.Model.FriendSite)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Belrolio.Model.FriendSite> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获取所有数据
        /// </summary>
        public List<Model.FriendSite> GetAllList()
        {
            // Reuses GetList with an empty condition string rather than running a separate query.
            return GetList("");
        }
		#endregion  BasicMethod
	}
}
