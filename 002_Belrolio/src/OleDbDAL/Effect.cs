/*
 * OleDb data access for the Belrolio_Effects table, used through the IEffect contract. Exists and
 * Add bind values as positional OleDb parameters. GetList and GetCount build SQL text by appending
 * the caller's where and order strings. All execution goes through the static DbHelperOle helper.
 */
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;

namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Effects
    /// </summary>
    public class Effect:IEffect
    {
        public Effect()
        { }
        #region  入库

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int pid, int uid, string ip)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Belrolio_Effects");
            // Counts only rows added in the last 24 hours, so the same pid, uid and ip combination
            // no longer counts once a day has passed.
            strSql.Append(" where pid=@pid and uid=@uid and ip=@ip and addtime>dateadd('h',-24,now())");
            OleDbParameter[] parameters = {
					new OleDbParameter("@pid", OleDbType.Integer,4),
                    new OleDbParameter("@uid", OleDbType.Integer,4),
                    new OleDbParameter("@ip", OleDbType.VarChar,50)
            };
            parameters[0].Value = pid;
            parameters[1].Value = uid;
            parameters[2].Value = ip;
            return DbHelperOle.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Effects model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_Effects(");
            strSql.Append("pid,uID,ip,refer)");
            strSql.Append(" values (");
            strSql.Append("@pid,@uID,@ip,@refer)");
            // OleDb binds parameters by position, so this array must keep the same order as the
            // placeholders in the insert text.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@pid", OleDbType.Integer),
					new OleDbParameter("@uID", OleDbType.Integer,4),
					new OleDbParameter("@ip", OleDbType.VarChar,50),
                    new OleDbParameter("@refer", OleDbType.VarChar)
                                          };
            parameters[0].Value = model.PID;
            parameters[1].Value = model.UID;
            parameters[2].Value = model.IP;
            parameters[3].Value = model.Refer;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion  入库



        #region  BasicMethod
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Data.DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {

            //按照时间排序
            if (string.IsNullOrEmpty(strOrder))
            {
                // The default sorts newest first; a given order string gets the order by prefix
                // added here, so callers pass only the column list.
                strOrder = " order by addtime desc";
            }
            else
            {
                strOrder = " order by " + strOrder;
            }
            StringBuilder strSql = new StringBuilder();
             strSql.Append("select top ");
             strSql.Append(PageSize);
             strSql.Append(" * from Belrolio_Effects where ");
             if (!string.IsNullOrEmpty(strWhere))
             {
                 // The caller's filter is joined with and to the paging condition added below, so
                 // it must be a bare condition without the where keyword.
                 strSql.Append(strWhere + " and ");
             }
             if (PageIndex > 1)
             {
                 // Later pages keep only rows older than the oldest addtime among the earlier
                 // rows: for PageSize 20 and PageIndex 3, startindex is 40, and the outer query
                 // returns the next 20 rows whose addtime is below the minimum of the first 40.
                 int startindex = (PageIndex - 1) * PageSize;
                 strSql.Append(" addtime<");
                 strSql.Append("(select min(addtime) from ");
                 strSql.Append("(select top " + startindex.ToString() + " addtime from Belrolio_Effects ");
                 if (!string.IsNullOrEmpty(strWhere))
                 {
                     strSql.Append(" where " + strWhere);
                 }
                 strSql.Append(strOrder+"))");
                 strSql.Append(strOrder);
            }
            else
            {
                // Page 1 needs no paging condition, so 1=1 closes the where clause left open after
                // the optional filter and its trailing and.
                strSql.Append(" 1=1  " + strOrder);

            }
            return DbHelperOle.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetCount(string strWhere)
        {
            string sql = "select count(*) from Belrolio_Effects ";
            if (!string.IsNullOrEmpty(strWhere))
                sql += " where " + strWhere;
            object obj = DbHelperOle.GetSingle(sql);
            int count;
            // If the result does not parse as an integer, TryParse leaves count at 0.
            int.TryParse(obj.ToString(), out count);
            return count;
        }
        #endregion  BasicMethod
    }
}
