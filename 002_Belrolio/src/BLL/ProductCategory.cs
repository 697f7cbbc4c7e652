/*
 * Business logic for product categories. Plain data operations go to the factory-made data access,
 * while the list of visible categories is cached and used to render each visible category as a
 * static page. GetVisibleList fills the cache under a fixed key and ClearCache removes that key.
 * Add, Update and Delete never touch the cache, so a caller must clear it after a change before
 * the next read will see that change. SaveAllStatic reads the same cached list, so after
 * categories change it should run after ClearCache.
 */
using System;
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.BLL
{
    /// <summary>
    /// 业务逻辑类:ProductCategory
    /// </summary>
    public partial class ProductCategory
    {
        private readonly IDAL.IProductCategory dal = DALFactory.DataAccess.CreateProductCategory();
        /// <summary>
        /// Being static, this single flag is shared by every instance in the process.
        /// </summary>
        public static bool Dirty = false;//生成静态页用到的修改标记,
        public ProductCategory()
        { }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetNewID()
        {
            return dal.GetNewID();
        }



        #region 生成栏目静态页面


        /// <summary>
        /// 生成某一栏目所有产品
        /// </summary>
        /// <param name="id">栏目编号</param>
        public static void SaveStatic(int id)
        {
            // The category id serves both as the query value and as the folder name: id 12 renders
            // "/list.aspx?i=12" into "/12/".
            string rootpath = id.ToString();
            Tools.SaveURL("/list.aspx?i=" + rootpath, "/" + rootpath + "/");
        }

        /// <summary>
        /// 生成所有栏目静态页
        /// </summary>
        public static void SaveAllStatic()
        {
            ProductCategory BLL = new ProductCategory();
            // Uses the cached visible list, so hidden categories get no static page and a stale
            // cache yields the old set of pages.
            List<Belrolio.Model.ProductCategory> modellist = BLL.GetVisibleList();
            for (int i = 0; i < modellist.Count; i++)
            {
                SaveStatic(modellist[i].CategoryID);
            }
        }

        #endregion


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.ProductCategory model)
        {
            dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.ProductCategory model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int CategoryID)
        {

            dal.Delete(CategoryID);


        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.ProductCategory GetModel(int CategoryID)
        {

            return dal.GetModel(CategoryID);
        }

        /// <summary>
        /// 获得栏目信息列表
        /// </summary>
        public List<Belrolio.Model.ProductCategory> GetModelList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 得到显示栏目信息列表
        /// </summary>
        public List<Belrolio.Model.ProductCategory> GetVisibleList()
        {
            string cacheKey = ProductCategory.visibleListCacheStr;
            object objModel = DataCache.GetCache(cacheKey);
            if (objModel == null)
            {
                // If reading the list throws, the error is swallowed and the method returns null.
                try
                {
                    // The condition IsVisible=1 is handed to the data layer as raw SQL.
                    objModel = GetModelList("IsVisible=1");
                    // The list is stored even when it is empty, and it expires after the
                    // configured number of ModelCache minutes.
                    int ModelCache = ConfigHelper.GetConfigInt("ModelCache");
                    DataCache.SetCache(cacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                }
                catch { }
            }
            return (List<Belrolio.Model.ProductCategory>)objModel;
        }

        /// <summary>
        /// 所有栏目信息列表
        /// </summary>
        public List<Belrolio.Model.ProductCategory> GetAllList()
        {
            // An empty condition makes the data layer leave out the where clause, so every
            // category is returned.
            return GetModelList("");
        }
        /// <summary>
        /// Shared key that GetVisibleList writes and ClearCache removes; both must use this same
        /// string.
        /// </summary>
        private const string visibleListCacheStr = "ProductCategoryVisible";
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void ClearCache()
        {
            DataCache.RemoveCache(visibleListCacheStr);
        }
        #endregion  BasicMethod
    }
}
