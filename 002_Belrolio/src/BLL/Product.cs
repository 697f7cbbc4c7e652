/*
 * Business layer for products: most methods forward to an IProduct data-access object from
 * DataAccess.CreateProduct, and the list methods turn the returned DbDataReader into models
 * through DataReaderToModel. Static helpers map a product id to a two-level folder path, and
 * SaveStatic and DelStatic both use that path. ToXML flattens a product model into XML. ServerAdd
 * tags that XML with an action and the site URL before handing it to ServerUnion.Ent.Act.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Belrolio.DALFactory;
using Belrolio.IDAL;
using Belrolio.Model;
using System.Collections.Generic;

namespace Belrolio.BLL
{
	/// <summary>
	/// Product
	/// </summary>
	public partial class Product
	{
		/// <summary>
		/// Created once per instance and used by every data method below.
		/// </summary>
		private readonly IProduct dal = DataAccess.CreateProduct();
        /// <summary>
        /// Column list passed as the field list to the ProductBase queries, so those lists select
        /// only these columns and not the full product row.
        /// </summary>
        private readonly string MODEL_BASE = "title,updatetime,productid,price,username,pathurl,imgUrl,tagids,tagnames,isfree,IsAsk";
		public Product()
		{}
		#region  BasicMethod

        /// <summary>
        /// 获得新的自动编号
        /// </summary>
        public int GetNewID()
        {
            return dal.GetNewID();
        }

        /// <summary>
        /// 获得静态地址的文件夹
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetPath(int id)
        {
            // Splits the id into thousands and remainder, so each folder holds at most 1000 ids;
            // for example 12345 gives "/12/345/" and 999 gives "/0/999/".
            return "/" + (id / 1000) + "/" + id % 1000 + "/";
        }
        /// <summary>
        /// 产生静态文件
        /// </summary>
        /// <param name="id"></param>
        public static void SaveStatic(int id)
        {
            // Passes the show page address for this id and the GetPath folder to SaveURL;
            // DelStatic uses the same GetPath folder, so changing GetPath changes both.
            Belrolio.Common.Tools.SaveURL("/show.aspx?i=" + id, GetPath(id));
        }

        /// <summary>
        /// 模型转换成XML
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static System.Xml.XmlDocument ToXML(Belrolio.Model.Product p)
        {
            System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
            // Starts from an empty root element so every property becomes a direct child of it.
            xdoc.LoadXml("<root/>");
            System.Type t = p.GetType();
            System.Reflection.PropertyInfo[] pi = t.GetProperties();
            foreach (var info in pi)
            {
                object val = info.GetValue(p, null);
                // Null properties are skipped, so the XML lists only set values; a non-null value
                // becomes an element named after the property in lower case holding its ToString
                // text, for example Title "Pen" becomes <title>Pen</title>.
                if (val != null)
                {
                    xdoc.DocumentElement.AppendChild(xdoc.CreateElement(info.Name.ToLower()));
                    xdoc.DocumentElement.LastChild.InnerText = val.ToString();
                }
            }
            return xdoc;
        }


        public void ServerAdd(Belrolio.Model.Product model)
        {
            Belrolio.ServerUnion.Ent en = new Belrolio.ServerUnion.Ent();
            System.Xml.XmlDocument doc = ToXML(model);
            // The action and siteurl elements are appended after the model's own properties, so
            // they are always the last two children of the root.
            doc.DocumentElement.AppendChild(doc.CreateElement("action"));
            doc.DocumentElement.LastChild.InnerText = "add";
            doc.DocumentElement.AppendChild(doc.CreateElement("siteurl"));
            doc.DocumentElement.LastChild.InnerText = Config.SiteConfig.Instance.ConfigInfo.SiteUrl;

            en.Act(doc);
        }
        /// <summary>
        /// 删除静态文件
        /// </summary>
        public static void DelStatic(int productid)
        {
            Belrolio.Common.FileOperate.DeletePath(GetPath(productid));
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Product model)
        {
            dal.Add(model);
        }

        public int UpdateHits(int id)
        {
            return dal.UpdateHits(id);
        }
        public void Up(int id)
        {
            dal.Up(id);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.Product model)
		{
			dal.Update(model);
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ProductID)
        {
            dal.Delete(ProductID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.Product GetModel(int ProductID)
        {
            return dal.GetModel(ProductID);
        }

        /// <summary>
        /// 根据标签ID获得产品
        /// </summary>
        /// <param name="TagID"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<ProductBase> GetModelBaseListByTagID(int TagID, int count)
        {
            // Keeps rows with status above -1 and puts the newest update first; the filter and
            // order use the a. prefix, so they must match the alias in the tag query.
            System.Data.Common.DbDataReader dr = dal.GetListByTagID(TagID, count, MODEL_BASE, "a.status>-1", "a.UpdateTime desc");
            return DataReaderToModel.ProductBaseList(dr);
        }
        /// <summary>
        /// 某会员已审核的产品(用户名为空时没有)
        /// </summary>
        public List<ProductBase> GetModelBaseListByUserName(string UserName)
        {
            // The default filter status>-1 keeps only rows with status 0 or above.
            return GetModelBaseListByUserName(UserName, "status>-1");
        }
        /// <summary>
        /// 某会员发布的产品, strWhere 为其他条件
        /// </summary>
        public List<ProductBase> GetModelBaseListByUserName(string UserName, string strWhere)
        {
            // A null or empty user name returns an empty list without running a query.
            if (string.IsNullOrEmpty(UserName)) return new List<ProductBase>();
            System.Data.Common.DbDataReader dr = dal.GetListByUserName(UserName, MODEL_BASE, strWhere, "UpdateTime desc");
            return DataReaderToModel.ProductBaseList(dr);
        }
        /// <summary>
        /// 获得部分字段的信息
        /// </summary>
        public List<ProductBase> GetModelBaseList(int count, string strWhere, string strOrder)
        {
            // Asks for page 1, so count acts as the page size and only the first count rows come
            // back.
            System.Data.Common.DbDataReader dr = dal.GetList(count, 1, MODEL_BASE, strWhere, strOrder);
            return DataReaderToModel.ProductBaseList(dr);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Data.Common.DbDataReader GetList(int count, string flds, string strWhere, string strOrder)
        {
            // Same as the paged overload with PageIndex fixed at 1.
            return GetList(count, 1, flds, strWhere, strOrder);
        }
        public System.Data.Common.DbDataReader GetList(int PageSize, int PageIndex, string flds, string strWhere, string strOrder)
        {
            return dal.GetList(PageSize, PageIndex, flds, strWhere, strOrder);
        }

		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public List<Belrolio.Model.Product> GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            // Selects all columns with "*" so the rows can fill full Product models instead of
            // ProductBase.
            System.Data.Common.DbDataReader dr = dal.GetList(PageSize, PageIndex, "*", strWhere, strOrder);
                return DataReaderToModel.ProductList(dr);
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
		#endregion
	}
}
