/*
 * Reads and writes the Belrolio_Effects table through the static DbHelperOle helpers. Exists
 * checks for a row with the same pid, uid and ip added in the past 24 hours, and Add inserts a
 * row. GetList pages rows and GetCount counts them, both taking where and order clauses as raw SQL
 * text.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类:Effects
	/// </summary>
	public class Effects:IEffects
	{
		public Effects()
		{}
        #region IEffects 成员

        public bool Exists(int pid, int uid, string ip)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrolio_Effects");
            // dateadd('h',-24,now()) matches only rows whose addtime falls within the 24 hours
            // before the database's current time.
            strSql.Append(" where pid=@pid and uid=@uid and ip=@ip and addtime>dateadd('h',-24,now())");
            OleDbParameter[] parameters = {
					new OleDbParameter("@pid", OleDbType.Integer,4),
					new OleDbParameter("@uid", OleDbType.Integer,4),
					new OleDbParameter("@ip", OleDbType.VarChar,50)			};
            // OleDb binds these values by array position, so the array must follow the order the
            // placeholders appear in the query.
            parameters[0].Value = pid;
            parameters[1].Value = uid;
            parameters[2].Value = ip;
            return Belrolio.Common.DbHelperOle.Exists(strSql.ToString(), parameters);
        }


        public void Add(Belrolio.Model.Effects model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_Effects(");
            strSql.Append("pid,uID,ip,refer)");
            strSql.Append(" values (");
            strSql.Append("@pid,@uID,@ip,@refer)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@pid", OleDbType.Integer),
					new OleDbParameter("@uID", OleDbType.Integer,4),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
					new OleDbParameter("@refer", OleDbType.VarChar)};
            // Only these four columns are supplied, so addtime is not set by this insert.
            parameters[0].Value = model.PID;
            parameters[1].Value = model.UID;
            parameters[2].Value = model.IP;
            parameters[3].Value = model.Refer;

            Belrolio.Common.DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
        }
        #endregion
        /// <summary>
		/// 获取列表
		/// </summary>
		public DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder)
		{
            // Callers pass strOrder without "order by", which is prefixed here; an empty value
            // sorts newest first.
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = " order by addtime desc";
            }
            else
            {
                strOrder = " order by " + strOrder;
            }

            StringBuilder strSql=new StringBuilder();
			strSql.Append("select top ");
            strSql.Append(PageSize);
            strSql.Append(" * from Belrolio_Effects where ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(strWhere + " and ");
            }
            // Later pages skip earlier rows by time. For PageSize 10 and PageIndex 3, minTopNum is
            // 20, so the query takes the top 10 rows whose addtime is below the smallest addtime
            // among the first 20 rows under the same filter and order.
            if (PageIndex > 1)
            {
                int minTopNum = (PageIndex - 1) * PageSize;
                strSql.Append(" addtime<");
                strSql.Append("(select min(addtime) from ");
                strSql.Append("(select top " + minTopNum.ToString() +
                              " addtime from Belrolio_Effects ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(strOrder + "))");
                strSql.Append(strOrder);
            }
            else
            {
                // On the first page, "1=1" completes the "where" already written, whether or not
                // strWhere added a trailing "and".
                strSql.Append(" 1=1  " + strOrder);
            }

			return Belrolio.Common.DbHelperOle.Query(strSql.ToString());
		}

        /// <summary>
        /// 获得记录数
        /// </summary>
        public int GetCount(string strWhere)
        {
            string sqlText = "select count(*) from Belrolio_Effects ";
            if (!string.IsNullOrEmpty(strWhere))
                sqlText += " where " + strWhere;

            object obj = Belrolio.Common.DbHelperOle.GetSingle(sqlText);
            int returnValue = 0;
            // If the result text is not an integer, returnValue stays 0.
            int.TryParse(obj.ToString(), out returnValue);
            return returnValue;
        }
    }
}
