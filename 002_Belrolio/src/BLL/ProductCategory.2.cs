using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.IDAL;
using Belrolio.DALFactory;
using Belrolio.Model;

namespace Belrolio.BLL
{
    /// <summary>
    /// ProductCategory
    /// </summary>
    public class ProductCategory
    {
        private readonly IProductCategory dal = DataAccess.CreateProductCategory();
        //缓存名
        private const string visibleListCacheStr = "ProductCategoryVisible";

        public ProductCategory()
        { }

        /// <summary>
        /// 获取新ID
        /// </summary>
        /// <returns></returns>
        public int GetNewID()
        {
            return dal.GetNewID();
        }

        /// <summary>
        /// 静态化
        /// </summary>
        public static void SaveStatic(int id)
        {
            string sid = id.ToString();
            Common.Tools.SaveURL("/list.aspx?i=" + sid, "/" + sid + "/");
        }

        /// <summary>
        /// 重新发布所有产品列
        /// </summary>
        public static void SaveAllStatic()
        {
            ProductCategory bll = new ProductCategory();
            List<Belrolio.Model.ProductCategory> List = bll.GetVisibleList();
            for (int i = 0; i < List.Count; i++)
            {
                SaveStatic(List[i].CategoryID);
            }
        }

        /// <summary>
        /// 脏数据, 标识是否要更新缓存
        /// </summary>
        public static bool Dirty = false;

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
        /// 数据表转实体
        /// </summary>
        private List<Belrolio.Model.ProductCategory> DsToProductCategory(DataSet ds)
        {
            List<Belrolio.Model.ProductCategory> ls = new List<Belrolio.Model.ProductCategory>();
            int rowsCount = ds.Tables[0].Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    Belrolio.Model.ProductCategory model = new Belrolio.Model.ProductCategory();

                    if (ds.Tables[0].Rows[n]["CategoryID"].ToString() != "")
                    {
                        model.CategoryID = int.Parse(ds.Tables[0].Rows[n]["CategoryID"].ToString());
                    }
                    model.CategoryName = ds.Tables[0].Rows[n]["CategoryName"].ToString();
                    model.Description = ds.Tables[0].Rows[n]["description"].ToString();
                    if (ds.Tables[0].Rows[n]["IsVisible"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[n]["IsVisible"].ToString() == "1") || (ds.Tables[0].Rows[n]["IsVisible"].ToString().ToLower() == "true"))
                        {
                            model.IsVisible = true;
                        }
                        else
                        {
                            model.IsVisible = false;
                        }
                    }
                    if (ds.Tables[0].Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = int.Parse(ds.Tables[0].Rows[n]["OrderId"].ToString());
                    }
                    ls.Add(model);
                }
            }
            return ls;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Belrolio.Model.ProductCategory> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            return DsToProductCategory(ds);
        }

        public List<Belrolio.Model.ProductCategory> GetVisibleList()
        {
            object objModel = Common.DataCache.GetCache(visibleListCacheStr);
            if (objModel == null)
                try
                {
                    objModel = GetModelList("IsVisible=1");
                    int ModelCache = Common.ConfigHelper.GetConfigInt("ModelCache");
                    Common.DataCache.SetCache(visibleListCacheStr, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
                }
                catch { }

            return (List<Belrolio.Model.ProductCategory>)objModel;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Belrolio.Model.ProductCategory> GetAllList()
        {
            return GetModelList("");
        }

        #region 缓存相关

        /// <summary>
        /// 更新了对象后, 要去除相关缓存
        /// </summary>
        public void ClearCache()
        {
            Common.DataCache.RemoveCache(visibleListCacheStr);
        }
        #endregion
    }
}
