using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:ProductCategory
    /// </summary>
    public class ProductCategory:IProductCategory
	{
		public ProductCategory()
		{}

        /// <summary>
        /// 求出新ID
        /// </summary>
        public int GetNewID()
        {
            int id = DbHelperOle.GetMaxID("CategoryID", "Belrolio_ProductCategory") + 1;
            return id;
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(Belrolio.Model.ProductCategory model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Belrolio_ProductCategory(");
            strSql.Append("CategoryID,CategoryName,description,IsVisible,OrderId)");
            strSql.Append(" values (");
			strSql.Append("@CategoryID,@CategoryName,@description,@IsVisible,@OrderId)");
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

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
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

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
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

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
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

            Belrolio.Model.ProductCategory model = new Belrolio.Model.ProductCategory();
			DataSet ds=DbHelperOle.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["CategoryID"].ToString()!="")
				{
					model.CategoryID=int.Parse(ds.Tables[0].Rows[0]["CategoryID"].ToString());
				}
				model.CategoryName=ds.Tables[0].Rows[0]["CategoryName"].ToString();
				model.Description=ds.Tables[0].Rows[0]["description"].ToString();
                if (ds.Tables[0].Rows[0]["IsVisible"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsVisible"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsVisible"].ToString().ToLower() == "true"))
                    {
                        model.IsVisible = true;
                    }
                    else
                    {
                        model.IsVisible = false;
                    }
                }
				if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
				{
					model.OrderId=int.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select CategoryID,CategoryName,description,IsVisible,OrderId ");
			strSql.Append(" FROM Belrolio_ProductCategory ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOle.Query(strSql.ToString());
		}
	}
}
