using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.IDAL;
using Belrolio.DALFactory;
using Belrolio.Model;
namespace Belrolio.BLL
{
	/// <summary>
	/// Admin
	/// </summary>
	public class Admin
	{
		private readonly IAdmin dal=DataAccess.CreateAdmin();
		public Admin()
		{}

        /// <summary>
        /// 删除
        /// </summary>
        public void DeleteAll()
        {
            dal.DeleteAll();
        }

        #region  BasicMethod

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
        public void Add(Belrolio.Model.Admin model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.Admin model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string UserName)
        {

            dal.Delete(UserName);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.Admin GetModel(string UserName)
        {

            return dal.GetModel(UserName);
        }

        /// <summary>
        /// 得到一个对象实体，从缓存中
        /// </summary>
        public Belrolio.Model.Admin GetModelByCache(string UserName)
        {

            string CacheKey = "AdminModel-" + UserName;
            object objModel = Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                try
                {
                    objModel = dal.GetModel(UserName);
                    if (objModel != null)
                    {
                        int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
                        Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            return (Belrolio.Model.Admin)objModel;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Belrolio.Model.Admin> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            List<Belrolio.Model.Admin> ls = new List<Belrolio.Model.Admin>();
            int rowsCount = ds.Tables[0].Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    Belrolio.Model.Admin model = new Belrolio.Model.Admin();
                    if (ds.Tables[0].Rows[n]["AdminStatus"].ToString() != "")
                    {
                        model.AdminStatus = int.Parse(ds.Tables[0].Rows[n]["AdminStatus"].ToString());
                    }
                    model.LastLoginIP = ds.Tables[0].Rows[n]["LastLoginIP"].ToString();
                    if (ds.Tables[0].Rows[n]["LastLoginTime"].ToString() != "")
                    {
                        model.LastLoginTime = DateTime.Parse(ds.Tables[0].Rows[n]["LastLoginTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[n]["LastLogoutTime"].ToString() != "")
                    {
                        model.LastLogoutTime = DateTime.Parse(ds.Tables[0].Rows[n]["LastLogoutTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[n]["LoginTimes"].ToString() != "")
                    {
                        model.LoginTimes = int.Parse(ds.Tables[0].Rows[n]["LoginTimes"].ToString());
                    }
                    model.Password = ds.Tables[0].Rows[n]["Password"].ToString();
                    model.UserName = ds.Tables[0].Rows[n]["UserName"].ToString();
                    ls.Add(model);
                }
            }
            return ls;
        }

        #endregion  BasicMethod
    }
}
