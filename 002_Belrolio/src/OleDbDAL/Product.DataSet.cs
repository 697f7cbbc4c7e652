/*
 * Adds list queries on Belrolio_Product to the partial Product class, and both run text SQL
 * through DbHelperOle.Query. The first builds select [top count] flds from the table, with an
 * optional where and order. The second pages by skipping earlier pages with productid not in a
 * top-N sub-select.
 */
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
	public partial class Product:IProduct
	{
		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataSet GetList(int count,string flds, string strWhere, string strOrder)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            // count 0 leaves out TOP, so every matching row is returned; flds is written as given,
            // for example * or a column list.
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
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            if (string.IsNullOrEmpty(strOrder))
            {
                // productid breaks ties between rows with the same updatetime, so the sub-select
                // and the outer query share one fixed order.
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
                // PageSize 10 and PageIndex 2 give skipCount 10, so the page holds rows 11 to 20
                // in that order.
                int skipCount = (PageIndex - 1) * PageSize;
                strSql.Append(" productid not in ");
                strSql.Append("(select top " + skipCount +" productid from Belrolio_Product ");
                if (!string.IsNullOrEmpty(strWhere))
                {

                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + strOrder + ")");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                strSql.Append(" 1=1  order by " + strOrder);
            }
			return DbHelperOle.Query(strSql.ToString());
		}

	}
}
