/*
 * Provides OLE DB data access for the Belrolio_Product table through DbHelperOle: insert, update,
 * delete, single-row fetch, hit counting, tag and user lists, paging and counting. The OLE DB
 * provider binds parameters by position rather than by name, so each parameter array must follow
 * the order in which placeholders appear in its SQL text. The list methods insert the caller's
 * column list, filter and order text verbatim into the SQL, and they return open readers for the
 * caller to consume and close. Up and ListSql work together, because the default page order sorts
 * the most recently refreshed products first.
 */
using System;
using System.Data.Common;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类:Product
	/// </summary>
	public partial class Product: IProduct
	{
		public Product()
		{}
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetNewID()
        {
            // The next id is one past the current maximum: if the highest productid is 41, this
            // returns 42. Add does not generate ids itself, so callers can use this to fill
            // model.ProductID.
            return DbHelperOle.GetMaxID("productid", "Belrolio_Product") + 1;
        }

        /// <summary>
        /// 刷新时间
        /// </summary>
        public void Up(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The placeholder names in the SQL differ from the parameter names below, but binding
            // is positional: the first value fills updatetime and the second fills the id.
            strSql.Append("update Belrolio_Product set updatetime=@updatetime where productid=@id");
            OleDbParameter[] para={
									new OleDbParameter("@UpdateTime", OleDbType.Date),
									new OleDbParameter("@ProductID", OleDbType.Integer,4)};
            // Stamping the current time moves the product to the front of ListSql's default order
            // of "updatetime desc, productid desc".
            para[0].Value = DateTime.Now;
            para[1].Value = id;
            DbHelperOle.ExecuteSql(strSql.ToString(),para);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(Belrolio.Model.Product model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_Product(");
			// The column list, the placeholder list and the parameter array all share one order;
			// adding a column means inserting it at the same position in all three, plus the
			// matching Value assignment.
			strSql.Append("AddTime,BeginTime,CategoryID,DemoURL,Description,DownURL,EMail,EndTime,Hits,ImgDesc,ImgURL,IP,IsTop,PathURL,Price,ProductID,PurchaseIntentNum,QQ,SellType,Status,Tel,Title,UpdateTime,UserName,tagids,tagnames,isfree,isAsk)");
			strSql.Append(" values (");
			strSql.Append("@AddTime,@BeginTime,@CategoryID,@DemoURL,@Description,@DownURL,@EMail,@EndTime,@Hits,@ImgDesc,@ImgURL,@IP,@IsTop,@PathURL,@Price,@ProductID,@PurchaseIntentNum,@QQ,@SellType,@Status,@Tel,@Title,@UpdateTime,@UserName,@tagids,@tagnames,@isfree,@isask)");
			// ProductID is inserted from the model, so the caller must set it, for example from
			// GetNewID.
			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@CategoryID", OleDbType.VarChar,255),
					new OleDbParameter("@DemoURL", OleDbType.VarChar,100),
					new OleDbParameter("@Description", OleDbType.VarChar,0),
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
                    new OleDbParameter("@isask",OleDbType.Boolean)	};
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
			// The id comes from the caller's model; the database is not asked to assign one here.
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

        /// <summary>
        /// 增加点击数
        /// </summary>
        public int UpdateHits(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The increment happens inside the database, so this statement does not depend on the
            // hit count the caller last read.
            strSql.Append("update Belrolio_Product set hits=hits+1 where productid=@id");
            OleDbParameter[] para={
									new OleDbParameter("@ProductID", OleDbType.Integer,4)};
            para[0].Value =id;
            DbHelperOle.ExecuteSql(strSql.ToString(), para);
            // Reads the new total back in a second query; id is an int, so concatenating it adds
            // only digits to the SQL.
            object obj = DbHelperOle.GetSingle("select hits from Belrolio_Product where productid=" + id);
            if (obj == null)
            {
                // When GetSingle yields null, the caller gets 0.
                return 0;
            }
            else
            {
                // Parses the scalar's text form, so a hits value of 12 in the row returns 12.
                return int.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.Product model)
        {
            StringBuilder strSql=new StringBuilder();
            // Every column is overwritten from the model, including Hits and AddTime. A model
            // loaded before later UpdateHits calls therefore writes its older hit count back.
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
            strSql.Append("isfree=@isfree,");
            strSql.Append("isask=@isask");
            // ProductID appears in both the SET list and the WHERE clause, so the row keeps its
            // id.
            strSql.Append(" where ProductID=@ProductID ");
			// The parameter order mirrors the SET list; any change to one must be made to the
			// other in the same position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@CategoryID", OleDbType.VarChar,255),
					new OleDbParameter("@DemoURL", OleDbType.VarChar,100),
					new OleDbParameter("@Description", OleDbType.VarChar,0),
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
                    new OleDbParameter("@isAsk",OleDbType.Boolean)};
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

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ProductID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_Product ");
            strSql.Append(" where ProductID=@ProductID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ProductID", OleDbType.Integer,4)			};
            parameters[0].Value = ProductID;

            // Removes only the Belrolio_Product row; rows in Belrolio_ProductTags that point at
            // this product are not touched.
            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个实体数据
        /// </summary>
        public Belrolio.Model.Product GetModel(int ProductID)
        {
            StringBuilder strSql = new StringBuilder();
            // This column order is the layout of the reader handed to DataReaderToModel.Product.
            strSql.Append("select AddTime,BeginTime,CategoryID,DemoURL,Description,DownURL,EMail,EndTime,Hits,ImgDesc,ImgURL,IP,IsTop,PathURL,Price,ProductID,PurchaseIntentNum,QQ,SellType,Status,Tel,Title,UpdateTime,UserName,tagids,tagnames,isfree,isask from Belrolio_Product ");
            strSql.Append(" where ProductID=@ProductID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ProductID", OleDbType.Integer,4)			};
            parameters[0].Value = ProductID;

            // The open reader is passed to DataReaderToModel.Product, which builds the returned
            // model from it.
            OleDbDataReader sdr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);
            return DataReaderToModel.Product(sdr);
        }

        /// <summary>
        /// 根据标签来获得数据列表，出来作用以后用于上下篇
        /// </summary>
        /// <param name="TagID">标签ID号</param>
        /// <param name="count">取数据总量 0为取全部</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="flds">字段名</param>
        /// <param name="strOrder">排序条件</param>
        /// <returns></returns>
        public DbDataReader GetListByTagID(int TagID, int count,string flds, string strWhere, string strOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A count of 0 omits TOP so every matching row is returned; a count of 5 produces
            // "select  top 5 " followed by the field list.
            if (count != 0)
            {
                strSql.Append(" top " + count.ToString() + " ");
            }
            // flds is inserted verbatim and must be a valid column list for the table, which this
            // query aliases as "a".
            strSql.Append(flds);
            // The product must have a row with this tagid in Belrolio_ProductTags; TagID is an
            // int, so it adds only digits to the SQL.
            strSql.Append(" FROM Belrolio_Product a where productid in (select productid from Belrolio_ProductTags where tagid= ");
            strSql.Append(TagID.ToString());
            strSql.Append(" )");
            if (!String.IsNullOrEmpty(strWhere))
            {
                // The caller's filter is ANDed with the tag condition, so it narrows the tagged
                // products and never widens them.
                strSql.Append(" and " + strWhere);
            }
            if (!String.IsNullOrEmpty(strOrder))
            {
                strSql.Append(" order by " + strOrder);
            }

            // Returns the reader open; the caller must read it and close it.
            return DbHelperOle.ExecuteReader(strSql.ToString());
        }
        /// <summary>
        /// 某会员发布的数据列表
        /// </summary>
        public DbDataReader GetListByUserName(string UserName, string flds, string strWhere, string strOrder)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the user name is a bound parameter; flds, strWhere and strOrder become part of
            // the SQL text as given.
            strSql.Append("select " + flds + " FROM Belrolio_Product where UserName=@UserName");
            if (!String.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" and " + strWhere);
            }
            if (!String.IsNullOrEmpty(strOrder))
            {
                strSql.Append(" order by " + strOrder);
            }
            // This array has a single positional parameter, so a strWhere containing its own
            // placeholders would have no values bound to them.
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,255)			};
            parameters[0].Value = UserName;
            return DbHelperOle.ExecuteReader(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 得到分页SQL
        /// </summary>
        private string ListSql(int PageSize, string flds, int PageIndex, string strWhere, string strOrder)
        {
            if (String.IsNullOrEmpty(strOrder))
            {
                // Newest update first, with productid breaking ties, gives the ordering a stable
                // total order that the NOT IN paging needs.
                strOrder = "updatetime desc,productid desc";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select");
            // A PageSize of 0 omits TOP, so the query returns all matching rows.
            if (PageSize != 0)
            {
                strSql.Append(" top ");
                strSql.Append(PageSize);
            }
            strSql.Append(" ");
            strSql.Append(flds);
            strSql.Append("  from Belrolio_Product where ");
            if (!String.IsNullOrEmpty(strWhere))
            {
                // The filter is followed by " and " here because one of the two branches below
                // always appends the next condition.
                strSql.Append(strWhere+" and ");
            }
            if (PageIndex > 1)
            {
                // Counts the rows on the earlier pages: PageSize 10 and PageIndex 3 give 20. With
                // PageSize 0 this is 0, so the subquery is "top 0" and excludes nothing.
                int PageLowerBound = (PageIndex - 1) * PageSize;//首页索引:

                // For PageSize 10, PageIndex 3, filter "status=1" and the default order, this
                // produces "... where status=1 and  productid not in (select top 20 productid from
                // Belrolio_Product  where status=1 order by updatetime desc,productid desc) order
                // by updatetime desc,productid desc".
                strSql.Append(" productid not in ");
                strSql.Append("(select top " + PageLowerBound.ToString() + " productid from Belrolio_Product ");
                if (!String.IsNullOrEmpty(strWhere))
                {
                    // The subquery repeats the filter, so it skips only rows that would have
                    // appeared on earlier pages of this same filtered list.
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + strOrder + ")");

                strSql.Append(" order by " + strOrder);
            }
            else
            {
                // For page 1 (or a PageIndex of 0 or below) there is nothing to skip. "1=1" gives
                // the WHERE keyword, or the trailing " and ", a right-hand side.
                strSql.Append(" 1=1  order by " + strOrder);
            }
            return strSql.ToString();
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DbDataReader GetList(int PageSize, int PageIndex, string flds, string strWhere, string strOrder)
        {
            // Everything in the query except the table comes from the caller's arguments, through
            // ListSql.
            string strSql = ListSql(PageSize, flds, PageIndex, strWhere, strOrder);
            return DbHelperOle.ExecuteReader(strSql);
        }
        /// <summary>
        /// 获得数据总行数
        /// </summary>
        public int GetCount(string strWhere)
        {
            String strSql = "select count(productid) from belrolio_product ";
            // A null or empty filter counts every row in the table.
            if (!String.IsNullOrEmpty(strWhere)) strSql += " where " + strWhere;
            object obj =DbHelperOle.GetSingle(strSql);
            int count;
            // TryParse leaves count at 0 when the scalar's text is not an integer.
            int.TryParse(obj.ToString(), out count);
            return count;
        }
	}
}
