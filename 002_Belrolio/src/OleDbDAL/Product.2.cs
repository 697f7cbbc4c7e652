using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.Common;
using Belrolio.IDAL;

namespace Belrolio.OleDbDAL
{
	/// <summary>
	///Product 
	/// </summary>
	public class Product:IProduct
	{
		public Product()
		{}
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetNewID()
        {
            return DbHelperOle.GetMaxID("productid", "Belrolio_Product") + 1;
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.Product model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_Product(");
			strSql.Append("AddTime,BeginTime,CategoryID,DemoURL,Description,DownURL,EMail,EndTime,Hits,ImgDesc,ImgURL,IP,IsTop,PathURL,Price,ProductID,PurchaseIntentNum,QQ,SellType,Status,Tel,Title,UpdateTime,UserName,tagids,tagnames,isfree,isAsk)");
			strSql.Append(" values (");
			strSql.Append("@AddTime,@BeginTime,@CategoryID,@DemoURL,@Description,@DownURL,@EMail,@EndTime,@Hits,@ImgDesc,@ImgURL,@IP,@IsTop,@PathURL,@Price,@ProductID,@PurchaseIntentNum,@QQ,@SellType,@Status,@Tel,@Title,@UpdateTime,@UserName,@tagids,@tagnames,@isfree,@isask)");

			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@CategoryID", OleDbType.VarChar,255),
					new OleDbParameter("@DemoURL", OleDbType.VarChar,100),
					new OleDbParameter("@Description", OleDbType.VarChar),
					new OleDbParameter("@DownURL", OleDbType.VarChar,255),
					new OleDbParameter("@EMail", OleDbType.VarChar,255),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Hits", OleDbType.Integer,4),
					new OleDbParameter("@ImgDesc", OleDbType.VarChar,255),
					new OleDbParameter("@ImgURL", OleDbType.VarChar,255),
					new OleDbParameter("@IP", OleDbType.VarChar,50),
					new OleDbParameter("@IsTop", OleDbType.Boolean,2),
					new OleDbParameter("@PathURL", OleDbType.VarChar,255),
					new OleDbParameter("@Price", OleDbType.VarChar,255),
					new OleDbParameter("@ProductID", OleDbType.Integer,4),
					new OleDbParameter("@PurchaseIntentNum", OleDbType.Integer,4),
					new OleDbParameter("@QQ", OleDbType.VarChar,50),
					new OleDbParameter("@SellType", OleDbType.Integer,4),
					new OleDbParameter("@Status", OleDbType.Integer,4),
					new OleDbParameter("@Tel", OleDbType.VarChar,255),
					new OleDbParameter("@Title", OleDbType.VarChar,255),
					new OleDbParameter("@UpdateTime", OleDbType.Date),
					new OleDbParameter("@UserName", OleDbType.VarChar,255),
                    new OleDbParameter("@tagids",OleDbType.VarChar),
                    new OleDbParameter("@tagnames",OleDbType.VarChar),
                    new OleDbParameter("@isfree",OleDbType.Boolean),
                    new OleDbParameter("@isask",OleDbType.Boolean)};

			parameters[0].Value = model.AddTime;
			parameters[1].Value = model.BeginTime;
			parameters[2].Value = model.CategoryID;
			parameters[3].Value = model.DemoURL;
			parameters[4].Value = model.Description;
			parameters[5].Value = model.DownURL;
			parameters[6].Value = model.EMail;
			parameters[7].Value = model.EndTime;
			parameters[8].Value = model.Hits;
			parameters[9].Value = model.ImgDesc;
			parameters[10].Value = model.ImgURL;
			parameters[11].Value = model.IP;
			parameters[12].Value = model.IsTop;
			parameters[13].Value = model.PathURL;
			parameters[14].Value = model.Price;
			parameters[15].Value = model.ProductID;
			parameters[16].Value = model.PurchaseIntentNum;
			parameters[17].Value = model.QQ;
			parameters[18].Value = model.SellType;
			parameters[19].Value = model.Status;
			parameters[20].Value = model.Tel;
			parameters[21].Value = model.Title;
			parameters[22].Value = model.UpdateTime;
			parameters[23].Value = model.UserName;
            parameters[24].Value = model.TagIDs;
            parameters[25].Value = model.TagNames;
            parameters[26].Value = model.IsFree;
            parameters[27].Value = model.IsAsk;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}

        public int UpdateHits(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrolio_Product set hits=hits+1 where productid=@id");

            OleDbParameter[] parameters = {
					new OleDbParameter("@ProductID", OleDbType.Integer,4)};
            parameters[0].Value = id;
            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
            object cnum = DbHelperOle.GetSingle("select hits from Belrolio_Product where productid=" + id);
            return cnum == null ? 0 :int.Parse(cnum.ToString());
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.Product model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrolio_Product set ");
            strSql.Append("AddTime=@AddTime,");
			strSql.Append("BeginTime=@BeginTime,");
			strSql.Append("CategoryID=@CategoryID,");
			strSql.Append("DemoURL=@DemoURL,");
			strSql.Append("Description=@Description,");
			strSql.Append("DownURL=@DownURL,");
			strSql.Append("EMail=@EMail,");
			strSql.Append("EndTime=@EndTime,");
			strSql.Append("Hits=@Hits,");
			strSql.Append("ImgDesc=@ImgDesc,");
			strSql.Append("ImgURL=@ImgURL,");
			strSql.Append("IP=@IP,");
			strSql.Append("IsTop=@IsTop,");
			strSql.Append("PathURL=@PathURL,");
			strSql.Append("Price=@Price,");
			strSql.Append("ProductID=@ProductID,");
			strSql.Append("PurchaseIntentNum=@PurchaseIntentNum,");
			strSql.Append("QQ=@QQ,");
			strSql.Append("SellType=@SellType,");
			strSql.Append("Status=@Status,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("Title=@Title,");
			strSql.Append("UpdateTime=@UpdateTime,");
            strSql.Append("UserName=@UserName,");
            strSql.Append("tagids=@tagids,");
            strSql.Append("tagnames=@tagnames,");
            strSql.Append("isfree=@isfree");
			strSql.Append(" where ProductID=@ProductID ");

			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@CategoryID", OleDbType.VarChar,255),
					new OleDbParameter("@DemoURL", OleDbType.VarChar,100),
					new OleDbParameter("@Description", OleDbType.VarChar),
					new OleDbParameter("@DownURL", OleDbType.VarChar,255),
					new OleDbParameter("@EMail", OleDbType.VarChar,255),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Hits", OleDbType.Integer,4),
					new OleDbParameter("@ImgDesc", OleDbType.VarChar,255),
					new OleDbParameter("@ImgURL", OleDbType.VarChar,255),
					new OleDbParameter("@IP", OleDbType.VarChar,50),
					new OleDbParameter("@IsTop", OleDbType.Boolean,2),
					new OleDbParameter("@PathURL", OleDbType.VarChar,255),
					new OleDbParameter("@Price", OleDbType.VarChar,255),
					new OleDbParameter("@ProductID", OleDbType.Integer,4),
					new OleDbParameter("@PurchaseIntentNum", OleDbType.Integer,4),
					new OleDbParameter("@QQ", OleDbType.VarChar,50),
					new OleDbParameter("@SellType", OleDbType.Integer,4),
					new OleDbParameter("@Status", OleDbType.Integer,4),
					new OleDbParameter("@Tel", OleDbType.VarChar,255),
					new OleDbParameter("@Title", OleDbType.VarChar,255),
					new OleDbParameter("@UpdateTime", OleDbType.Date),
                    new OleDbParameter("@UserName", OleDbType.VarChar,255),
                    new OleDbParameter("@tagids",OleDbType.VarChar),
                    new OleDbParameter("@tagnames",OleDbType.VarChar),
                    new OleDbParameter("@isfree",OleDbType.Boolean)};
			parameters[0].Value = model.AddTime;
			parameters[1].Value = model.BeginTime;
			parameters[2].Value = model.CategoryID;
			parameters[3].Value = model.DemoURL;
			parameters[4].Value = model.Description;
			parameters[5].Value = model.DownURL;
			parameters[6].Value = model.EMail;
			parameters[7].Value = model.EndTime;
			parameters[8].Value = model.Hits;
			parameters[9].Value = model.ImgDesc;
			parameters[10].Value = model.ImgURL;
			parameters[11].Value = model.IP;
			parameters[12].Value = model.IsTop;
			parameters[13].Value = model.PathURL;
			parameters[14].Value = model.Price;
			parameters[15].Value = model.ProductID;
			parameters[16].Value = model.PurchaseIntentNum;
			parameters[17].Value = model.QQ;
			parameters[18].Value = model.SellType;
			parameters[19].Value = model.Status;
			parameters[20].Value = model.Tel;
			parameters[21].Value = model.Title;
			parameters[22].Value = model.UpdateTime;
            parameters[23].Value = model.UserName;
            parameters[24].Value = model.TagIDs;
            parameters[25].Value = model.TagNames;
            parameters[26].Value = model.IsFree;
            
			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ProductID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrolio_Product ");
			strSql.Append(" where ProductID=@ProductID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ProductID", OleDbType.Integer,4)			};
			parameters[0].Value = ProductID;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.Product GetModel(int ProductID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AddTime,BeginTime,CategoryID,DemoURL,Description,DownURL,EMail,EndTime,Hits,ImgDesc,ImgURL,IP,IsTop,PathURL,Price,ProductID,PurchaseIntentNum,QQ,SellType,Status,Tel,Title,UpdateTime,UserName,tagids,tagnames,isfree,isask from Belrolio_Product ");
			strSql.Append(" where ProductID=@ProductID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ProductID", OleDbType.Integer,4)			};
			parameters[0].Value = ProductID;

			Belrolio.Model.Product model=new Belrolio.Model.Product();
			DataSet ds=DbHelperOle.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["AddTime"].ToString()!="")
				{
					model.AddTime=DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BeginTime"].ToString()!="")
				{
					model.BeginTime=DateTime.Parse(ds.Tables[0].Rows[0]["BeginTime"].ToString());
				}
				model.CategoryID=int.Parse(ds.Tables[0].Rows[0]["CategoryID"].ToString());
				model.DemoURL=ds.Tables[0].Rows[0]["DemoURL"].ToString();
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				model.DownURL=ds.Tables[0].Rows[0]["DownURL"].ToString();
				model.EMail=ds.Tables[0].Rows[0]["EMail"].ToString();
				if(ds.Tables[0].Rows[0]["EndTime"].ToString()!="")
				{
					model.EndTime=DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Hits"].ToString()!="")
				{
					model.Hits=int.Parse(ds.Tables[0].Rows[0]["Hits"].ToString());
				}
				model.ImgDesc=ds.Tables[0].Rows[0]["ImgDesc"].ToString();
				model.ImgURL=ds.Tables[0].Rows[0]["ImgURL"].ToString();
				model.IP=ds.Tables[0].Rows[0]["IP"].ToString();
				if(ds.Tables[0].Rows[0]["IsTop"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["IsTop"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsTop"].ToString().ToLower()=="true"))
					{
						model.IsTop=true;
					}
					else
					{
						model.IsTop=false;
					}
				}

                if (ds.Tables[0].Rows[0]["IsFree"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsFree"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsFree"].ToString().ToLower() == "true"))
                    {
                        model.IsFree = true;
                    }
                    else
                    {
                        model.IsFree = false;
                    }
                }

                if (ds.Tables[0].Rows[0]["IsAsk"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsAsk"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAsk"].ToString().ToLower() == "true"))
                    {
                        model.IsAsk = true;
                    }
                    else
                    {
                        model.IsAsk = false;
                    }
                }
				model.PathURL=ds.Tables[0].Rows[0]["PathURL"].ToString();
                model.Price = int.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
				if(ds.Tables[0].Rows[0]["ProductID"].ToString()!="")
				{
					model.ProductID=int.Parse(ds.Tables[0].Rows[0]["ProductID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PurchaseIntentNum"].ToString()!="")
				{
					model.PurchaseIntentNum=int.Parse(ds.Tables[0].Rows[0]["PurchaseIntentNum"].ToString());
				}
				model.QQ=ds.Tables[0].Rows[0]["QQ"].ToString();
				if(ds.Tables[0].Rows[0]["SellType"].ToString()!="")
				{
					model.SellType=int.Parse(ds.Tables[0].Rows[0]["SellType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				model.Title=ds.Tables[0].Rows[0]["Title"].ToString();
				if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				{
					model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				}
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                model.TagIDs=ds.Tables[0].Rows[0]["tagids"].ToString();
                model.TagNames=ds.Tables[0].Rows[0]["tagnames"].ToString();

				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetList(int count,string flds, string strWhere, string strOrder)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            if(count!=0)
            {
                strSql.Append(" top " + count+" ");
            }
			strSql.Append(flds);
			strSql.Append(" FROM Belrolio_Product ");
			if(!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append(" where "+strWhere);
			}
			if(!string.IsNullOrEmpty(strOrder))
			{
				strSql.Append(" order by " + strOrder);
			}
			return DbHelperOle.Query(strSql.ToString());
		}
        public DataSet GetListByTagID(int TagID,int count, string flds, string strWhere, string strOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (count != 0)
            {
                strSql.Append(" top " + count + " ");
            }
            strSql.Append(flds);
            strSql.Append(" FROM Belrolio_Product a where productid in (select productid from Belrolio_ProductTags where tagid= ");
            strSql.Append(TagID);
            strSql.Append(" )");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" and " + strWhere);
            }
            if (!string.IsNullOrEmpty(strOrder))
            {
                strSql.Append(" order by " + strOrder);
            }
            return DbHelperOle.Query(strSql.ToString());
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = "updatetime desc,productid desc";
            }
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select top ");
            strSql.Append(PageSize);
            strSql.Append(" * from Belrolio_Product where ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(strWhere + " and ");
            }
            if (PageIndex > 1)
            {
                int skipCount = (PageIndex - 1) * PageSize;
                strSql.Append(" updatetime<");
                strSql.Append("(select min(updatetime) from ");
                strSql.Append("(select top " + skipCount +" updatetime from Belrolio_Product ");
                if (!string.IsNullOrEmpty(strWhere))
                {

                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + strOrder + "))");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                strSql.Append(" 1=1  order by " + strOrder);
            }
			return DbHelperOle.Query(strSql.ToString());
		}

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string strWhere)
        {
            string strSql = "select count(productid) from belrolio_product ";
            if (!string.IsNullOrEmpty(strWhere))
                strSql += " where " + strWhere;

            object obj = DbHelperOle.GetSingle(strSql.ToString());
            int cnt;
            int.TryParse(obj.ToString(), out cnt);
            return cnt;
        }

	}
}
