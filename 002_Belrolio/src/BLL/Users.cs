/*
 * Business-layer access to users that forwards to an IUsers object from DataAccess.CreateUsers. It
 * adds a per-user cache lookup in GetModelByCache and maps paged DataSets into User objects. The
 * cache key is built from the user ID. Its lifetime in minutes comes from the ModelCache
 * configuration value. GetList always passes through DsToModelList, so callers get typed users
 * instead of raw rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.DALFactory;
using Belrolio.Model;
using Belrolio.IDAL;
namespace Belrolio.BLL
{
	/// <summary>
	/// Users
	/// </summary>
	public class Users
	{
		private readonly IUsers dal=DataAccess.CreateUsers();
		public Users()
		{}
		#region  BasicMethod

        /// <summary>
        /// 设置积分
        /// </summary>
        /// <param name="balance">积分</param> 
        /// <param name="userid">用户ID</param>
        public void SetBalance(int userid,int balance)
        {
            dal.SetBalance(userid, balance);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public bool Exists(string UserName)
		{
			return dal.Exists(UserName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.User model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.User model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int UserID)
		{
			
			dal.Delete(UserID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.User GetModel(int UserID)
		{
			
			return dal.GetModel(UserID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.User GetModel(string UserName)
		{
			
			return dal.GetModel(UserName);
		}

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public Belrolio.Model.User GetModelByCache(int UserID, bool ClearCache)
		{
			// The key depends only on UserID, so user 42 always maps to "UsersModel-42" whatever
			// the caller asks for.
			string CacheKey = "UsersModel-" + UserID;
			object objModel = DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					// If loading throws, the empty catch leaves objModel null, so the method
					// returns null and nothing is cached.
					objModel = dal.GetModel(UserID);
					if (objModel != null)
					{
						// The entry expires at an absolute time, ModelCache minutes from now, with
						// no sliding window. For example, a value of 30 keeps the user for 30
						// minutes after loading.
						int ModelCache = ConfigHelper.GetConfigInt("ModelCache");
						DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			if (ClearCache)
			{
				// Clearing happens after the lookup. The user found in this call, cached or fresh,
				// is still returned. Only the stored entry is replaced by an empty string whose
				// expiry is one day in the past.
				DataCache.SetCache(CacheKey, "", DateTime.Now.AddDays(-1), TimeSpan.Zero);
			}
			// If nothing was found or loading failed, this casts null and returns null.
			return (Belrolio.Model.User)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		List<Belrolio.Model.User> DsToModelList(DataSet ds)
		{
			// Only the first table is read. An empty table gives an empty list, not null.
			List<Belrolio.Model.User> ms=new List<Belrolio.Model.User>();
			int rowsCount=ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				for (int i = 0; i < rowsCount; i++)
				{
					Belrolio.Model.User m=new Belrolio.Model.User();
					m.Address=ds.Tables[0].Rows[i]["Address"].ToString();
					m.Answer=ds.Tables[0].Rows[i]["Answer"].ToString();
					// Numeric and date columns are parsed only when their text is not empty,
					// because DBNull turns into "". String columns are copied as they are, so a
					// null becomes "".
					if (ds.Tables[0].Rows[i]["Balance"].ToString() != "")
					{
						m.Balance = int.Parse(ds.Tables[0].Rows[i]["Balance"].ToString());
					}
					m.Email=ds.Tables[0].Rows[i]["Email"].ToString();
					m.Hi=ds.Tables[0].Rows[i]["Hi"].ToString();
					m.LastLoginIP=ds.Tables[0].Rows[i]["LastLoginIP"].ToString();
					if (ds.Tables[0].Rows[i]["LastLoginTime"].ToString() != "")
					{
						m.LastLoginTime = DateTime.Parse(ds.Tables[0].Rows[i]["LastLoginTime"].ToString());
					}
					if (ds.Tables[0].Rows[i]["LoginTimes"].ToString() != "")
					{
						m.LoginTimes = int.Parse(ds.Tables[0].Rows[i]["LoginTimes"].ToString());
					}
					m.Msn=ds.Tables[0].Rows[i]["Msn"].ToString();
					m.Password=ds.Tables[0].Rows[i]["Password"].ToString();
					m.QQ=ds.Tables[0].Rows[i]["QQ"].ToString();
					m.Question=ds.Tables[0].Rows[i]["Question"].ToString();
					m.Realname=ds.Tables[0].Rows[i]["Realname"].ToString();
					if (ds.Tables[0].Rows[i]["RegTime"].ToString() != "")
					{
						m.RegTime = DateTime.Parse(ds.Tables[0].Rows[i]["RegTime"].ToString());
					}
					if (ds.Tables[0].Rows[i]["UserID"].ToString() != "")
					{
						m.UserID = int.Parse(ds.Tables[0].Rows[i]["UserID"].ToString());
					}
					m.UserName=ds.Tables[0].Rows[i]["UserName"].ToString();
					if (ds.Tables[0].Rows[i]["UserStatus"].ToString() != "")
					{
						m.UserStatus = int.Parse(ds.Tables[0].Rows[i]["UserStatus"].ToString());
					}
					m.Tel=ds.Tables[0].Rows[i]["tel"].ToString();
					m.RegIP = ds.Tables[0].Rows[i]["regip"].ToString();
					ms.Add(m);
				}
			}
			return ms;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<Belrolio.Model.User> GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
			// PageSize, PageIndex, strWhere and strOrder reach the data layer unchanged. Paging
			// rules are set there.
			DataSet ds = dal.GetList(PageSize, PageIndex, strWhere, strOrder);
            return DsToModelList(ds);
		}
		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetNewID()
		{
			return dal.GetNewID();
		}
		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}

		#endregion  BasicMethod
	}
}
