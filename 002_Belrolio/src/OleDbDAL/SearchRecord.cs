/*
 * Reads and writes Belrolio_SearchRecord rows through DbHelperOle. Add and Delete run
 * parameterized statements, while GetList and GetCount build SQL text around a caller-supplied
 * filter. Both take the same strWhere, so a caller can pair one page of rows with the total count
 * for that filter.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.Common;

namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问层
	/// </summary>
	public class SearchRecord : Belrolio.IDAL.ISearchRecord
	{
		public SearchRecord()
		{
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.SearchRecord model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_SearchRecord(");
			strSql.Append("keyword,ip,UserName)");
			strSql.Append(" values (");
			strSql.Append("@KeyWord,@Ip,@UserName)");
			// OleDb binds parameters by position, not by name, so this array's order must match
			// the placeholders' order in the SQL above.
			OleDbParameter[] parameters = {
					new OleDbParameter("@KeyWord", OleDbType.VarChar,250),
					new OleDbParameter("@Ip", OleDbType.VarChar,50),
					new OleDbParameter("@UserName", OleDbType.VarChar,250)};
			parameters[0].Value = model.KeyWord;
			parameters[1].Value = model.IP;
			parameters[2].Value = model.UserName;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrolio_SearchRecord ");
			strSql.Append(" where ID=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            // With no order given, paging sorts newest id first.
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = "[id] desc";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top ");
            strSql.Append(PageSize);
            // The where keyword is always written here, and each branch below finishes the clause
            // so the statement never ends in a bare where or and.
            strSql.Append(" *  from Belrolio_SearchRecord where ");

            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(strWhere + " and ");
            }
            if (PageIndex > 1)
            {
                // Example: PageSize 10 and PageIndex 3 give skipCount 20, so the query takes the
                // top 10 rows whose id is not among the first 20 ids. The inner and outer queries
                // use the same filter and order.
                int skipCount = ((PageIndex - 1) * PageSize);
                strSql.Append(" id not in ");
                strSql.Append("(select top " + skipCount.ToString() + " id from Belrolio_SearchRecord ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + strOrder + ")");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                // 1=1 completes the open where or and on the first page. A PageIndex of 0 or below
                // also lands here.
                strSql.Append(" 1=1  order by " + strOrder);
            }

            return DbHelperOle.Query(strSql.ToString());
		}

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string strWhere)
        {
            string strSql = "select count(id) from Belrolio_SearchRecord ";
            if (!string.IsNullOrEmpty(strWhere))
            strSql += " where " + strWhere;
            object obj = DbHelperOle.GetSingle(strSql);
            int count = 0;
            // If the result text does not parse as an integer, TryParse leaves count at 0.
            int.TryParse(obj.ToString(),out count);
            return count;
        }

    }
}
