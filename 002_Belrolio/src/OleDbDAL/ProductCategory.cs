/*
 * OLE DB data access for the Belrolio_ProductCategory table, implementing IProductCategory. SQL is
 * built in a StringBuilder and run through DbHelperOle. Single-row writes and reads use
 * OleDbParameter arrays, which are bound by position, so each array must list its parameters in
 * the order the placeholders appear in the SQL. Each open reader from DbHelperOle is passed to
 * DataReaderToModel to build models. GetList instead splices its where condition directly into the
 * SQL text.
 */
using System;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;
using System.Collections.Generic;
namespace Belrolio.OleDbDAL
{
	/// <summary>
    /// 数据访问类:ProductCategory
	/// </summary>
	public class ProductCategory :IProductCategory
	{
		public ProductCategory()
		{}

		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetNewID()
        {

            // The next id is the table's current maximum CategoryID plus one; for example, a
            // maximum of 7 gives 8.
            return DbHelperOle.GetMaxID("CategoryID", "Belrolio_ProductCategory") + 1;
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.ProductCategory model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Belrolio_ProductCategory(");
            // The id comes from the model; this insert does not generate one.
            strSql.Append("CategoryID,CategoryName,description,IsVisible,OrderId)");
			strSql.Append(" values (");
            strSql.Append("@CategoryID,@CategoryName,@description,@IsVisible,@OrderId)");

			// The order of this array matches the order of the placeholders in the SQL, because
			// OLE DB binds parameters by position, not by name.
			OleDbParameter[] parameters = {
					new OleDbParameter("@CategoryID", OleDbType.Integer,4),
					new OleDbParameter("@CategoryName", OleDbType.VarChar,50),
					new OleDbParameter("@description", OleDbType.VarChar,255),
					new OleDbParameter("@IsVisible", OleDbType.Boolean,2),
					new OleDbParameter("@OrderId", OleDbType.Integer,4)};
			parameters[0].Value = model.CategoryID;
			parameters[1].Value = model.CategoryName;
			parameters[2].Value = model.Description;
			// IsVisible is sent as an OLE DB Boolean.
			parameters[3].Value = model.IsVisible;
			parameters[4].Value = model.OrderId;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.ProductCategory model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrolio_ProductCategory set ");
			strSql.Append("CategoryID=@CategoryID,");
			strSql.Append("CategoryName=@CategoryName,");
			strSql.Append("description=@description,");
			strSql.Append("IsVisible=@IsVisible,");
			strSql.Append("OrderId=@OrderId");
            strSql.Append(" where CategoryID=@CategoryID ");

			OleDbParameter[] parameters = {
					new OleDbParameter("@CategoryID", OleDbType.Integer,4),
					new OleDbParameter("@CategoryName", OleDbType.VarChar,50),
					new OleDbParameter("@description", OleDbType.VarChar,255),
					new OleDbParameter("@IsVisible", OleDbType.Boolean,2),
					new OleDbParameter("@OrderId", OleDbType.Integer,4)};
			parameters[0].Value = model.CategoryID;
			parameters[1].Value = model.CategoryName;
			parameters[2].Value = model.Description;
			parameters[3].Value = model.IsVisible;
			parameters[4].Value = model.OrderId;
		

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int CategoryID)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Belrolio_ProductCategory ");
            strSql.Append(" where CategoryID=@CategoryID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@CategoryID", OleDbType.Integer,4)			};
			parameters[0].Value = CategoryID;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.ProductCategory GetModel(int CategoryID)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select CategoryID,CategoryName,description,IsVisible,OrderId from Belrolio_ProductCategory ");
            strSql.Append(" where CategoryID=@CategoryID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@CategoryID", OleDbType.Integer,4)			};
			parameters[0].Value = CategoryID;

            // The open reader goes to DataReaderToModel.ProductCategory, which builds the model
            // from it.
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);
            return DataReaderToModel.ProductCategory(dr);
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Belrolio.Model.ProductCategory> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select CategoryID,CategoryName,description,IsVisible,OrderId ");
			strSql.Append(" FROM Belrolio_ProductCategory ");
			// strWhere must not be null, because Trim is called on it; a blank or whitespace-only
			// value selects all rows.
			if(strWhere.Trim()!="")
			{
				// The condition is appended as raw SQL; for example, "IsVisible=1" produces "...
				// FROM Belrolio_ProductCategory  where IsVisible=1".
				strSql.Append(" where "+strWhere);
			}
            // No parameters are used here, so the statement is exactly the text built above.
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString());

            return DataReaderToModel.ProductCategoryList(dr);
        }

		#endregion  BasicMethod
	}
}
