/*
 * Reads and writes rows of the Belrolio_Free table through DbHelperOle. It offers a next id taken
 * as the current maximum plus one, an insert, a delete by id, a paged select and a count. Add
 * stores whatever ID the model carries, which GetNewID can supply beforehand. GetList and GetCount
 * take the same strWhere text, so a caller can count the filtered rows and then page through them.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;

namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类:Free
	/// </summary>
	public class Free : IFree
	{
		public Free()
		{
		}
		/// <summary>
		/// 得到一个新ID
		/// </summary>
		public int GetNewID()
		{
			return DbHelperOle.GetMaxID("id", "Belrolio_Free") + 1;
		}
		/// <summary>
		/// 增加一条数据(addtime由数据库默认值填写)
		/// </summary>
		public void Add(Belrolio.Model.Free model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_Free(");
			strSql.Append("id,userid,pid,totalfee,ip,payip)");
			strSql.Append(" values (");
			strSql.Append("@ID,@UserID,@PID,@ToTalFee,@IP,@PayIP)");
			// OleDb binds parameters by position, not by name, so this array must keep the order
			// of the @ markers in the values list above.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@UserID", OleDbType.Integer,4),
					new OleDbParameter("@PID", OleDbType.Integer,4),
					new OleDbParameter("@ToTalFee", OleDbType.Integer,4),
					new OleDbParameter("@IP", OleDbType.VarChar,50),
					new OleDbParameter("@PayIP", OleDbType.VarChar,50)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.UserID;
			parameters[2].Value = model.PID;
			parameters[3].Value = model.ToTalFee;
			parameters[4].Value = model.IP;
			parameters[5].Value = model.PayIP;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrolio_Free ");
			strSql.Append(" where id=@ID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = "id desc";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top ");
            strSql.Append(PageSize);
            // The where keyword is always written, so each branch below must add a condition after
            // it: either the not-in clause or 1=1.
            strSql.Append(" *  from Belrolio_Free where ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(strWhere + " and ");
            }
            if (PageIndex > 1)
            {
                // For PageSize 20 and PageIndex 3, skipCount is 40. The sub-select lists the first
                // 40 ids under the same filter and order, and the outer query takes the next 20
                // rows not among them.
                int skipCount = ((PageIndex - 1) * PageSize);
                strSql.Append(" id not in ");
                strSql.Append("(select top " + skipCount.ToString() + " id from Belrolio_Free ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                // The sub-select must use the same order as the outer query, or the skipped ids
                // will not be the rows shown on earlier pages.
                strSql.Append(" order by " + strOrder + ")");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                // PageIndex 1, and also 0 or a negative index, returns the first PageSize rows;
                // 1=1 completes the dangling where and any trailing and.
                strSql.Append(" 1=1  order by " + strOrder);
            }
            return DbHelperOle.Query(strSql.ToString());
		}
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string strWhere)
        {
            string strSql = "select count(id) from Belrolio_Free ";
            if (!string.IsNullOrEmpty(strWhere))
                strSql += " where " + strWhere;
            object obj = DbHelperOle.GetSingle(strSql);
            int count = 0;
            // The scalar is parsed from its text; a value that does not parse leaves count at 0.
            int.TryParse(obj.ToString(), out count);
            return count;
        }
	}
}
