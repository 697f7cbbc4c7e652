/*
 * Business-layer wrapper for admin records keyed by user name: every call is forwarded to one
 * data-access object that the factory creates for each instance. GetModelByCache puts an in-memory
 * cache in front of GetModel. Nothing is validated or transformed here, so how null or unknown
 * names behave is decided by the data layer.
 */
using System;
using System.Collections.Generic;
using Belrolio.Model;
using Belrolio.Common;
namespace Belrolio.BLL
{
    /// <summary>
    /// Admin
    /// </summary>
    public class Admin
    {
        /// <summary>
        /// Created by the factory when an Admin is constructed, and shared by every method of that
        /// instance.
        /// </summary>
        private readonly IDAL.IAdmin dal = DALFactory.DataAccess.CreateAdmin();
     
		public Admin()
		{}
   
        #region  BasicMethod

        /// <summary>
        /// 清空
        /// </summary>
        public void DeleteAll()
        {
            dal.DeleteAll();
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
        /// 得到一个对象实体(从缓存)
        /// </summary>
        public Belrolio.Model.Admin GetModelByCache(string UserName)
        {

            // Each user name gets its own cache entry; for example, the name "editor" maps to the
            // key "AdminModel-editor".
            string CacheKey = "AdminModel-" + UserName;
            object objModel = Belrolio.Common.DataCache.GetCache(CacheKey);
            if (objModel == null)
            {
                // Any failure in the lookup or the cache write is swallowed. If GetModel throws,
                // the method returns null; if only the caching step fails, the fetched model is
                // still returned.
                try
                {
                    objModel = dal.GetModel(UserName);
                    // Only a found record is cached, so every lookup of an unknown name goes to
                    // the database.
                    if (objModel != null)
                    {
                        // ModelCache is read from configuration as a number of minutes, and the
                        // entry expires that long after it is stored. TimeSpan.Zero means reads do
                        // not extend its life.
                        int ModelCache = Belrolio.Common.ConfigHelper.GetConfigInt("ModelCache");
                        Belrolio.Common.DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                    }
                }
                catch { }
            }
            // Returns null when nothing was cached or found.
            return (Belrolio.Model.Admin)objModel;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Belrolio.Model.Admin> GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        #endregion  BasicMethod
    }
}
