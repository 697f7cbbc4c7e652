/*
 * Turns product rows from the data layer into model objects and caches single products.
 * GetModelList and GetList fetch a DataSet through dal and map its first table row by row with
 * DsToModelList, while GetAllList returns the raw DataSet. DsToProductBase maps a smaller set of
 * columns. GetModelByCache keeps each loaded product in DataCache under a per-ID key for the
 * configured number of minutes.
 */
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
	public partial class Product
	{
		#region  BasicMethod

		/// <summary>
		/// 得到一个对象实体，从缓存中
		/// </summary>
		public Belrolio.Model.Product GetModelByCache(int ProductID)
		{
			string CacheKey = "ProductModel-" + ProductID;
			object objModel = DataCache.GetCache(CacheKey);
			if (objModel == null)
			{
				// Any failure while loading the product or reading the ModelCache setting is
				// swallowed, so a database error returns null just like a missing product; a model
				// loaded before the setting fails is returned but not cached.
				try
				{
					objModel = dal.GetModel(ProductID);
					// Only found products are cached, so a missing ID queries the database again
					// on every call.
					if (objModel != null)
					{
						int ModelCache = ConfigHelper.GetConfigInt("ModelCache");
						// The entry expires ModelCache minutes from now with no sliding window, so
						// an edited product is served from the cache until then.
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
		List<Belrolio.Model.ProductBase> DsToProductBase(DataSet ds)
		{
			// Each row becomes a full Model.Product stored in a ProductBase list, and only the
			// columns read below are filled; all others keep their defaults.
			List<Belrolio.Model.ProductBase> ms=new List<Belrolio.Model.ProductBase>();
			int rowsCount=ds.Tables[0].Rows.Count;
			if (rowsCount > 0)
			{
				for (int i = 0; i < rowsCount; i++)
				{
					Belrolio.Model.Product m=new Belrolio.Model.Product();
					DataRow dr=ds.Tables[0].Rows[i];
					// Price is parsed with no empty check, so every row must carry a numeric
					// price; the other number and date columns are skipped when the cell is empty,
					// because DBNull prints as an empty string.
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
					// DataRow name lookup falls back to a case-insensitive match, so "PathUrl" and
					// "tagids" still find their columns.
					m.PathURL =dr["PathUrl"].ToString();
					m.UserName =dr["UserName"].ToString();
					m.ImgURL =dr["ImgURL"].ToString();
					m.TagIDs=dr["tagids"].ToString();
					m.TagNames = dr["tagnames"].ToString();
					if (dr["IsFree"].ToString() != "")
					{
						// "1", or "true" in any case, gives true; any other non-empty text such as
						// "0" or "False" gives false, and an empty cell leaves the default.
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
			DataSet ds=dal.GetList(0,"*",strWhere,"UpdateTime");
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
					// CategoryID is parsed unconditionally, like Price further down, so the query
					// must return numbers for both in every row; the remaining number and date
					// fields are set only when their cell is non-empty.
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
			return dal.GetList(0,"*","","");
		}
		/// <summary>
		/// 分页获取模型列表
		/// </summary>
		public List<Belrolio.Model.Product> GetList(int PageSize,int PageIndex,string strWhere)
		{
			// Passes an empty order string, which leaves the row order to the data layer.
			return DsToModelList(dal.GetList(PageSize,PageIndex,strWhere,""));
		}

		#endregion  BasicMethod
	}
}
