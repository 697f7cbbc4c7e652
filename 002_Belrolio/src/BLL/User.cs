/*
 * Gives business-layer access to users. Most calls forward unchanged to a factory-built data
 * object. GetModelByCache adds a DataCache layer keyed per user ID, which callers can flush to
 * read fresh data.
 */
using System;
using System.Collections.Generic;
using Belrolio.Common;
namespace Belrolio.BLL
{
	/// <summary>
	/// User
	/// </summary>
	public class User
	{
		private readonly IDAL.IUser dal = DALFactory.DataAccess.CreateUser();

		public int GetNewID()
		{
			return dal.GetNewID();
		}

		/// <summary>
		/// 设置积分
		/// </summary>
		public void SetBalance(int userid, int balance)
		{
			// Hands the new balance to the data layer as given, without touching any cached copy
			// of the user.
			dal.SetBalance(userid, balance);
		}

		public void Add(Belrolio.Model.User model)
		{
			dal.Add(model);
		}

		public void Update(Belrolio.Model.User model)
		{
			dal.Update(model);
		}

		public void Delete(int UserID)
		{
			dal.Delete(UserID);
		}

		public Belrolio.Model.User GetModel(int UserID)
		{
			return dal.GetModel(UserID);
		}

		public Belrolio.Model.User GetModel(string UserName)
		{
			return dal.GetModel(UserName);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中; ClearCache 先清除缓存, 取最新的数据
		/// </summary>
		public Belrolio.Model.User GetModelByCache(int UserID, bool ClearCache)
		{
			string CacheKey = "UserModel-" + UserID;
			// Removing the entry first forces the database read below; this matters after Update
			// or SetBalance, because neither of those refreshes the cached copy.
			if (ClearCache)
			{
				DataCache.RemoveCache(CacheKey);
			}
			object objModel = DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				objModel = dal.GetModel(UserID);
				// The entry expires ModelCache minutes after it is stored, with no sliding
				// renewal.
				DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ConfigHelper.GetConfigInt("ModelCache")), TimeSpan.Zero);
			}
			return (Belrolio.Model.User)objModel;
		}

		public List<Belrolio.Model.User> GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
		{
			return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
		}

		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
	}
}
