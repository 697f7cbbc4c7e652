using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.DALFactory;
using Belrolio.Model;
using Belrolio.IDAL;
using System.Xml;

namespace Belrolio.BLL
{
	/// <summary>
	/// Product
	/// </summary>
	public class Product
	{
		private readonly IProduct dal = DataAccess.CreateProduct();
		public Product()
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
        /// 静态化路径
        /// </summary>
        /// <param name="id">ID</param>
        public static string GetPath(int id)
        {
            return "/" + (id / 1000) + "/" + (id % 1000) + "/";
        }
        /// <summary>
        /// 静态化
        /// </summary>
        /// <param name="id">ID</param>
        public static void SaveStatic(int id)
        {
            Tools.SaveURL("/show.aspx?i=" + id.ToString(), GetPath(id));
        }
        /// <summary>
        /// 转为XML
        /// </summary>
        /// <param name="p">实体</param>
        /// <returns>XmlDocument</returns>
        public static XmlDocument ToXML(Belrolio.Model.Product p)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<root/>");
            // 获取类的属性及值
            Type t = p.GetType();
            System.Reflection.PropertyInfo[] props = t.GetProperties();
            foreach (System.Reflection.PropertyInfo pp in props)
            {
                object o = pp.GetValue(p, null);
                if (o != null)
                {
                    doc.DocumentElement.AppendChild(doc.CreateElement(pp.Name.ToLower()));
                    doc.DocumentElement.LastChild.InnerText = o.ToString();
                }
            }
            return doc;
        }
        /// <summary>
        /// 集群更新
        /// </summary>
        /// <param name="model"></param>
        public void ServerAdd(Belrolio.Model.Product model)
        {
            Belrolio.ServerUnion.Ent union = new Belrolio.ServerUnion.Ent();
            XmlDocument doc = Belrolio.BLL.Product.ToXML(model);
            doc.DocumentElement.AppendChild(doc.CreateElement("action"));
            doc.DocumentElement.LastChild.InnerText = "add";
            doc.DocumentElement.AppendChild(doc.CreateElement("siteurl"));
            doc.DocumentElement.LastChild.InnerText = Config.SiteConfig.Instance.ConfigInfo.SiteUrl;
            union.Act(doc);
        }
        /// <summary>
        /// 删除静态
        /// </summary>
        /// <param name="productid">ID</param>
        public static void DelStatic(int productid)
        {
            FileOperate.DeletePath(GetPath(productid));
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.Product model)
		{
			dal.Add(model);
		}

		/// <summary>
		/// 增加一次点击
		/// </summary>
		public int UpdateHits(int id)
		{
			return dal.UpdateHits(id);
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
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public Belrolio.Model.Product GetModelByCache(int ProductID)
		{
			string CacheKey = "ProductModel-" + ProductID;
			object objModel = DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				try
				{
					objModel = dal.GetModel(ProductID);
					if (objModel != null)
					{
						int ModelCache = ConfigHelper.GetConfigInt("ModelCache");
						DataCache.SetCache(CacheKey, objModel, DateTime.Now.AddMinutes(ModelCache), TimeSpan.Zero);
					}
				}
				catch{}
			}
			return (Belrolio.Model.Product)objModel;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int count,string flds,string strWhere,string strOrder)
		{
			return dal.GetList(count,flds, strWhere ,strOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Belrolio.Model.ProductBase> GetModelBaseListByTagID(int TagID, int count)
		{
			DataSet ds = dal.GetListByTagID(TagID, count, "a.title,a.updatetime,a.productid,a.price,a.username,a.pathurl,a.imgUrl,a.tagids,a.tagnames,a.isfree,a.IsAsk", "a.status>-1", "a.UpdateTime desc");
			return DsToProductBase(ds);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Belrolio.Model.ProductBase> GetModelBaseList(int count,string strWhere,string strOrder)
		{
			DataSet ds=GetList(count,"title,updatetime,productid,price,username,pathurl,imgUrl,tagids,tagnames,isfree,IsAsk",strWhere,strOrder);
			return DsToProductBase(ds);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		List<Belrolio.Model.ProductBase> DsToProductBase(DataSet ds)
		{
			List<Belrolio.Model.ProductBase> ms=new List<Belrolio.Model.ProductBase>();
			int rowsCount=ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				for (int i = 0; i < rowsCount; i++)
				{
					Belrolio.Model.Product m=new Belrolio.Model.Product();
					DataRow dr=ds.Tables[0].Rows[i];
					m.Price = int.Parse(dr["Price"].ToString());
					if (dr["ProductID"].ToString() != "")
					{
						m.ProductID = int.Parse(dr["ProductID"].ToString());
					}
					m.Title = dr["Title"].ToString();
					if (dr["UpdateTime"].ToString() != "")
					{
						m.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
					}
					m.PathURL =dr["PathUrl"].ToString();
					m.UserName =dr["UserName"].ToString();
					m.ImgURL =dr["ImgURL"].ToString();
					m.TagIDs=dr["tagids"].ToString();
					m.TagNames = dr["tagnames"].ToString();
					if (dr["IsFree"].ToString() != "")
					{
						if ((dr["IsFree"].ToString() == "1") || (dr["IsFree"].ToString().ToLower() == "true"))
						{
							m.IsFree = true;
						}
						else
						{
							m.IsFree = false;
						}
					}
					if (dr["IsAsk"].ToString() != "")
					{
						if ((dr["IsAsk"].ToString() == "1") || (dr["IsAsk"].ToString().ToLower() == "true"))
						{
							m.IsAsk = true;
						}
						else
						{
							m.IsAsk = false;
						}
					}
					ms.Add(m);
				}
			}
			return ms;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Belrolio.Model.Product> GetModelList(string strWhere)
		{
			DataSet ds=GetList(0,"*",strWhere,"UpdateTime");
			return DsToModelList(ds);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		List<Belrolio.Model.Product> DsToModelList(DataSet ds)
		{
			List<Belrolio.Model.Product> ms=new List<Belrolio.Model.Product>();
			int rowsCount=ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				for (int i = 0; i < rowsCount; i++)
				{
					DataRow dr=ds.Tables[0].Rows[i];
					Belrolio.Model.Product m=new Belrolio.Model.Product();
					
					if (dr["AddTime"].ToString() != "")
					{
						m.AddTime = DateTime.Parse(dr["AddTime"].ToString());
					}
					if (dr["BeginTime"].ToString() != "")
					{
						m.BeginTime = DateTime.Parse(dr["BeginTime"].ToString());
					}
					m.CategoryID=int.Parse(dr["CategoryID"].ToString());
					m.DemoURL=dr["DemoURL"].ToString();
					m.Description=dr["Description"].ToString();
					m.DownURL=dr["DownURL"].ToString();
					m.EMail=dr["EMail"].ToString();
					if (dr["EndTime"].ToString() != "")
					{
						m.EndTime = DateTime.Parse(dr["EndTime"].ToString());
					}
					if (dr["Hits"].ToString() != "")
					{
						m.Hits = int.Parse(dr["Hits"].ToString());
					}
					m.ImgDesc=dr["ImgDesc"].ToString();
					m.ImgURL=dr["ImgURL"].ToString();
					m.IP=dr["IP"].ToString();
					if (dr["IsTop"].ToString() != "")
					{
						if ((dr["IsTop"].ToString() == "1") || (dr["IsTop"].ToString().ToLower() == "true"))
						{
							m.IsTop = true;
						}
						else
						{
							m.IsTop = false;
						}
					}
					if (dr["IsFree"].ToString() != "")
					{
						if ((dr["IsFree"].ToString() == "1") || (dr["IsFree"].ToString().ToLower() == "true"))
						{
							m.IsFree = true;
						}
						else
						{
							m.IsFree = false;
						}
					}
					if (dr["IsAsk"].ToString() != "")
					{
						if ((dr["IsAsk"].ToString() == "1") || (dr["IsAsk"].ToString().ToLower() == "true"))
						{
							m.IsAsk = true;
						}
						else
						{
							m.IsAsk = false;
						}
					}
					m.PathURL=dr["PathURL"].ToString();
					m.Price=int.Parse(dr["Price"].ToString());
					if (dr["ProductID"].ToString() != "")
					{
						m.ProductID = int.Parse(dr["ProductID"].ToString());
					}
					if (dr["PurchaseIntentNum"].ToString() != "")
					{
						m.PurchaseIntentNum = int.Parse(dr["PurchaseIntentNum"].ToString());
					}
					m.QQ=dr["QQ"].ToString();
					if (dr["SellType"].ToString() != "")
					{
						m.SellType = int.Parse(dr["SellType"].ToString());
					}
					if (dr["Status"].ToString() != "")
					{
						m.Status = int.Parse(dr["Status"].ToString());
					}
					m.Tel=dr["Tel"].ToString();
					m.Title=dr["Title"].ToString();
					if (dr["UpdateTime"].ToString() != "")
					{
						m.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
					}
					m.UserName=dr["UserName"].ToString();
					m.TagIDs = dr["tagids"].ToString();
					m.TagNames = dr["tagnames"].ToString();

					ms.Add(m);
				}
			}
			return ms;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList(0,"*","","");
		}
		/// <summary>
		/// 分页获取模型列表
		/// </summary>
		public List<Belrolio.Model.Product> GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
			return DsToModelList(dal.GetList(PageSize,PageIndex,strWhere,strOrder));
		}
		/// <summary>
		/// 分页获取模型列表
		/// </summary>
		public List<Belrolio.Model.Product> GetList(int PageSize,int PageIndex,string strWhere)
		{
			return DsToModelList(dal.GetList(PageSize,PageIndex,strWhere,""));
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
