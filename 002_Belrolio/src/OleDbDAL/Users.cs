/*
 * Reads and writes rows of the Belrolio_Users table through the DbHelperOle helper, one method per
 * operation, implementing IUsers. Each method builds its SQL in a StringBuilder and mostly passes
 * values as OleDb parameters, while SetBalance, GetList and GetCount splice values or caller SQL
 * text directly into the statement. Both GetModel overloads select the same column list and share
 * DsToModel to turn the first result row into a User, or null when nothing matches. Add stores
 * whatever UserID the model carries, so the caller supplies it, for example from GetNewID.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.Common;
using Belrolio.Model;
using Belrolio.IDAL;
namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类: 系统用户
	/// </summary>
	public class Users:IUsers
	{
		public Users()
		{}
        #region BasicMethod
        /// <summary>
        /// 得到最大ID+1
        /// </summary>
        public int GetNewID()
        {
             // Finds the largest userid and adds one, so with userids 1, 2 and 7 present it
             // returns 8. The table is not changed here; the value only takes effect once the
             // caller puts it in the model passed to Add.
             return DbHelperOle.GetMaxID("userid", "Belrolio_Users")+1; 
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(string UserName)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts rows with this exact user name and lets DbHelperOle.Exists turn the count
            // into a yes or no.
            strSql.Append("select count(1) from Belrolio_Users");
            strSql.Append(" where [UserName]=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,200)			};
            parameters[0].Value = UserName;
            return DbHelperOle.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 设置用户余额
		/// </summary>
        public void SetBalance(int userid, int balance)
        {
            // Adds the amount to the stored balance rather than replacing it: userid 5 with
            // balance 200 and an argument of -50 yields the SQL text balance+-50 and a stored 150.
            DbHelperOle.ExecuteSql("update belrolio_users set balance=balance+" + balance.ToString() + " where userid=" + userid.ToString());
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.User model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_Users(");
			// Names such as Answer, Password and UserName are wrapped in brackets so the database
			// reads them as column names.
			strSql.Append("Address,[Answer],Balance,Email,Hi,LastLoginIP,LastLoginTime,LoginTimes,Msn,[Password],QQ,Question,Realname,RegTime,UserID,[UserName],UserStatus,tel,regip)");
			strSql.Append(" values (");
			strSql.Append("@Address,@Answer,@Balance,@Email,@Hi,@LastLoginIP,@LastLoginTime,@LoginTimes,@Msn,@Password,@QQ,@Question,@Realname,@RegTime,@UserID,@UserName,@UserStatus,@tel,@regip)");
			// OleDb binds parameters by position, not by name, so this array must list them in the
			// same order as the placeholders in the values clause, and each Value assignment below
			// uses the matching index.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Address", OleDbType.VarChar,255),
					new OleDbParameter("@Answer", OleDbType.VarChar,50),
					new OleDbParameter("@Balance", OleDbType.Integer,4),
					new OleDbParameter("@Email", OleDbType.VarChar,50),
					new OleDbParameter("@Hi", OleDbType.VarChar,50),
					new OleDbParameter("@LastLoginIP", OleDbType.VarChar,15),
					new OleDbParameter("@LastLoginTime", OleDbType.Date),
					new OleDbParameter("@LoginTimes", OleDbType.Integer,4),
					new OleDbParameter("@Msn", OleDbType.VarChar,50),
					new OleDbParameter("@Password", OleDbType.VarChar,32),
					new OleDbParameter("@QQ", OleDbType.VarChar,50),
					new OleDbParameter("@Question", OleDbType.VarChar,50),
					new OleDbParameter("@Realname", OleDbType.VarChar,20),
					new OleDbParameter("@RegTime", OleDbType.Date),
					new OleDbParameter("@UserID", OleDbType.Integer,4),
					new OleDbParameter("@UserName", OleDbType.VarChar,20),
					new OleDbParameter("@UserStatus", OleDbType.Integer,4),
					new OleDbParameter("@tel", OleDbType.VarChar,100),
                    new OleDbParameter("@regip", OleDbType.VarChar,50)};
			parameters[0].Value = model.Address;
			parameters[1].Value = model.Answer;
			parameters[2].Value = model.Balance;
			parameters[3].Value = model.Email;
			parameters[4].Value = model.Hi;
			parameters[5].Value = model.LastLoginIP;
			parameters[6].Value = model.LastLoginTime;
			parameters[7].Value = model.LoginTimes;
			parameters[8].Value = model.Msn;
			parameters[9].Value = model.Password;
			parameters[10].Value = model.QQ;
			parameters[11].Value = model.Question;
			parameters[12].Value = model.Realname;
			parameters[13].Value = model.RegTime;
			// UserID is written as given, so the model must already hold the ID to use, such as
			// one from GetNewID.
			parameters[14].Value = model.UserID;
			parameters[15].Value = model.UserName;
			parameters[16].Value = model.UserStatus;
			parameters[17].Value = model.Tel;
            parameters[18].Value = model.RegIP;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.User model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrolio_Users set ");
			strSql.Append("Address=@Address,");
			strSql.Append("[Answer]=@Answer,");
			strSql.Append("Balance=@Balance,");
			strSql.Append("Email=@Email,");
			strSql.Append("Hi=@Hi,");
			strSql.Append("LastLoginIP=@LastLoginIP,");
			strSql.Append("LastLoginTime=@LastLoginTime,");
			strSql.Append("LoginTimes=@LoginTimes,");
			strSql.Append("Msn=@Msn,");
			strSql.Append("[Password]=@Password,");
			strSql.Append("QQ=@QQ,");
			strSql.Append("[Question]=@Question,");
			strSql.Append("Realname=@Realname,");
			strSql.Append("RegTime=@RegTime,");
			// UserID is both assigned and used in the where clause, so the row is found by the
			// model's ID and keeps that same ID; if no row has that ID, nothing is changed.
			strSql.Append("UserID=@UserID,");
			strSql.Append("[UserName]=@UserName,");
			strSql.Append("UserStatus=@UserStatus,");
			// The set list ends at tel: regip is neither set nor given a parameter, so an update
			// keeps the registration IP recorded by Add.
			strSql.Append("tel=@tel");
			strSql.Append(" where UserID=@UserID ");
			// The order here follows the set clause position by position, the same rule as in Add.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Address", OleDbType.VarChar,255),
					new OleDbParameter("@Answer", OleDbType.VarChar,50),
					new OleDbParameter("@Balance", OleDbType.Integer,4),
					new OleDbParameter("@Email", OleDbType.VarChar,50),
					new OleDbParameter("@Hi", OleDbType.VarChar,50),
					new OleDbParameter("@LastLoginIP", OleDbType.VarChar,15),
					new OleDbParameter("@LastLoginTime", OleDbType.Date),
					new OleDbParameter("@LoginTimes", OleDbType.Integer,4),
					new OleDbParameter("@Msn", OleDbType.VarChar,50),
					new OleDbParameter("@Password", OleDbType.VarChar,32),
					new OleDbParameter("@QQ", OleDbType.VarChar,50),
					new OleDbParameter("@Question", OleDbType.VarChar,50),
					new OleDbParameter("@Realname", OleDbType.VarChar,20),
					new OleDbParameter("@RegTime", OleDbType.Date),
					new OleDbParameter("@UserID", OleDbType.Integer,4),
					new OleDbParameter("@UserName", OleDbType.VarChar,20),
					new OleDbParameter("@UserStatus", OleDbType.Integer,4),
					new OleDbParameter("@tel", OleDbType.VarChar,100)};
			parameters[0].Value = model.Address;
			parameters[1].Value = model.Answer;
			parameters[2].Value = model.Balance;
			parameters[3].Value = model.Email;
			parameters[4].Value = model.Hi;
			parameters[5].Value = model.LastLoginIP;
			parameters[6].Value = model.LastLoginTime;
			parameters[7].Value = model.LoginTimes;
			parameters[8].Value = model.Msn;
			parameters[9].Value = model.Password;
			parameters[10].Value = model.QQ;
			parameters[11].Value = model.Question;
			parameters[12].Value = model.Realname;
			parameters[13].Value = model.RegTime;
			parameters[14].Value = model.UserID;
			parameters[15].Value = model.UserName;
			parameters[16].Value = model.UserStatus;
			parameters[17].Value = model.Tel;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int UserID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrolio_Users ");
			// Removes every row with this ID; an ID with no row leaves the table unchanged.
			strSql.Append(" where UserID=@UserID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@UserID", OleDbType.Integer,4)			};
			parameters[0].Value = UserID;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string UserName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_Users ");
            // Matches on the exact user name, so every row carrying that name is removed.
            strSql.Append(" where [UserName]=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,100)			};
            parameters[0].Value = UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.User GetModel(int UserID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// The column list matches the names DsToModel reads, including tel and regip; keep the
			// two in step when adding a column.
			strSql.Append("select Address,[Answer],Balance,Email,Hi,LastLoginIP,LastLoginTime,LoginTimes,Msn,[Password],QQ,Question,Realname,RegTime,UserID,[UserName],UserStatus ,tel,regip from Belrolio_Users ");
			strSql.Append(" where UserID=@UserID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@UserID", OleDbType.Integer,4)			};
			parameters[0].Value = UserID;

			DataSet ds=DbHelperOle.Query(strSql.ToString(),parameters);
			// DsToModel yields null when the ID has no row, so callers must test the result.
			return DsToModel(ds);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.User GetModel(string UserName)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Address,[Answer],Balance,Email,Hi,LastLoginIP,LastLoginTime,LoginTimes,Msn,[Password],QQ,Question,Realname,RegTime,UserID,[UserName],UserStatus,tel,regip from Belrolio_Users ");
			// Uses the same columns and conversion as the ID lookup; if several rows share the
			// name, only the first one returned is used.
			strSql.Append(" where UserName=@UserName ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,100)			};
			parameters[0].Value = UserName;

			DataSet ds=DbHelperOle.Query(strSql.ToString(),parameters);
			return DsToModel(ds);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		private Belrolio.Model.User DsToModel(DataSet ds)
		{
			// Only the first row of the first table is read; an empty result returns null rather
			// than an empty User.
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr=ds.Tables[0].Rows[0];
				Belrolio.Model.User model=new Belrolio.Model.User();
				model.Address=dr["Address"].ToString();
				model.Answer=dr["Answer"].ToString();
				// A database null turns into an empty string through ToString, so each numeric or
				// date field is parsed only when it holds text; otherwise the property keeps the
				// value a new User starts with.
				if(dr["Balance"].ToString()!="")
				{
					model.Balance=int.Parse(dr["Balance"].ToString());
				}
				model.Email=dr["Email"].ToString();
				model.Hi=dr["Hi"].ToString();
				model.LastLoginIP=dr["LastLoginIP"].ToString();
				if(dr["LastLoginTime"].ToString()!="")
				{
					model.LastLoginTime=DateTime.Parse(dr["LastLoginTime"].ToString());
				}
				if(dr["LoginTimes"].ToString()!="")
				{
					model.LoginTimes=int.Parse(dr["LoginTimes"].ToString());
				}
				model.Msn=dr["Msn"].ToString();
				model.Password=dr["Password"].ToString();
				model.QQ=dr["QQ"].ToString();
				model.Question=dr["Question"].ToString();
				model.Realname=dr["Realname"].ToString();
				if(dr["RegTime"].ToString()!="")
				{
					model.RegTime=DateTime.Parse(dr["RegTime"].ToString());
				}
				if(dr["UserID"].ToString()!="")
				{
					model.UserID=int.Parse(dr["UserID"].ToString());
				}
				model.UserName=dr["UserName"].ToString();
				if(dr["UserStatus"].ToString()!="")
				{
					model.UserStatus=int.Parse(dr["UserStatus"].ToString());
				}
				model.Tel=dr["tel"].ToString();
                model.RegIP = dr["regip"].ToString();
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
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {
            // An empty or null order falls back to newest userid first.
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = "userid desc";
            }
            StringBuilder strSql = new StringBuilder();
            // Builds one TOP query; strWhere and strOrder are SQL fragments inserted exactly as
            // passed, so they must be valid SQL for this table.
            strSql.Append("select top ");
            strSql.Append(PageSize);
            strSql.Append(" * from Belrolio_Users where ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                // The trailing and is completed either by the not-in test or by 1=1 below, so the
                // where clause is never left dangling.
                strSql.Append(strWhere + " and ");
            }
            // Pages count from 1; PageIndex 1, 0 or a negative value all return the first page.
            if (PageIndex > 1)
            {
                // Skips earlier pages by excluding the IDs they hold: PageSize 10 and PageIndex 3
                // give skipCount 20, so the query takes the top 10 rows whose userid is not among
                // the first 20 under the same filter and order.
                int skipCount = (PageIndex - 1) * PageSize;
                strSql.Append(" userid not in ");
                strSql.Append("(select top " + skipCount + " userid from Belrolio_users " );
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                // The inner query uses the same filter and order as the outer one, so the excluded
                // IDs are exactly those on the earlier pages.
                strSql.Append(" order by " + strOrder + ")");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                // 1=1 completes the where keyword, or the and left by a filter, when no rows need
                // skipping.
                strSql.Append(" 1=1  order by " + strOrder);
            }
            
            return DbHelperOle.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得记录总数
		/// </summary>
        public int GetCount(string strWhere)
        {
            // Counts all users, or only those matching strWhere, which is inserted as raw SQL
            // after where.
            string sql = "select count(userid) from belrolio_users ";
            if (!string.IsNullOrEmpty(strWhere))
                sql += " where " + strWhere;
            object obj = DbHelperOle.GetSingle(sql);
            int count;
            // TryParse leaves count at 0 when the returned text is not a whole number.
            int.TryParse(obj.ToString(), out count);
            return count;
        }

        #endregion BasicMethod
	}
}
