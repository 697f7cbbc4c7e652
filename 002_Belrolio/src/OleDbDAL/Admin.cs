/*
 * Reads and writes administrator rows in Belrolio_Admin through DbHelperOle, keyed by UserName.
 * Each method builds its SQL text, fills an OleDbParameter array and hands both to the helper.
 * Reads come back as a DbDataReader, which DataReaderToModel turns into Model.Admin objects. OleDb
 * binds parameters by position rather than by name, so each array must list its values in the
 * order the placeholders appear in the SQL.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using System.Text;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Admin
    /// </summary>
    public class Admin:IAdmin
    {
        public Admin()
        {}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UserName)
        {
                    // Counts the rows with the given user name and lets DbHelperOle.Exists turn
                    // that count into a bool.
                    StringBuilder strSql=new StringBuilder();
                    strSql.Append("select count(1) from Belrolio_Admin");
                    strSql.Append(" where UserName=@UserName ");
                    OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,50)			};
                    parameters[0].Value = UserName;

            return DbHelperOle.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Admin model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into Belrolio_Admin(");
            // Password and UserName are bracketed so the SQL parser reads them as column names.
            // This column order sets the order the parameter array must follow.
            strSql.Append("AdminStatus,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,[Password],[UserName])");
            strSql.Append(" values (");
            strSql.Append("@AdminStatus,@LastLoginIP,@LastLoginTime,@LastLogoutTime,@LoginTimes,@Password,@UserName)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AdminStatus", OleDbType.Integer,4),
					new OleDbParameter("@LastLoginIP", OleDbType.VarChar,15),
					new OleDbParameter("@LastLoginTime", OleDbType.Date),
					new OleDbParameter("@LastLogoutTime", OleDbType.Date),
					new OleDbParameter("@LoginTimes", OleDbType.Integer,4),
					new OleDbParameter("@Password", OleDbType.VarChar,50),
					new OleDbParameter("@UserName", OleDbType.VarChar,50)};
            // Values go in by index in the column order above, from 0 AdminStatus through 6
            // UserName, matching the seven placeholders.
            parameters[0].Value = model.AdminStatus;
            parameters[1].Value = model.LastLoginIP;
            parameters[2].Value = model.LastLoginTime;
            parameters[3].Value = model.LastLogoutTime;
            parameters[4].Value = model.LoginTimes;
            parameters[5].Value = model.Password;
            parameters[6].Value = model.UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.Admin model)
        {
            StringBuilder strSql=new StringBuilder();
            // Every column is overwritten from the model. A caller changing one field should
            // therefore start from a model loaded with GetModel, so the other columns keep their
            // values.
            strSql.Append("update Belrolio_Admin set ");
            strSql.Append("AdminStatus=@AdminStatus,");
            strSql.Append("LastLoginIP=@LastLoginIP,");
            strSql.Append("LastLoginTime=@LastLoginTime,");
            strSql.Append("LastLogoutTime=@LastLogoutTime,");
            strSql.Append("LoginTimes=@LoginTimes,");
            strSql.Append("[Password]=@Password,");
            strSql.Append("[UserName]=@UserName");
            strSql.Append(" where [UserName]=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AdminStatus", OleDbType.Integer,4),
					new OleDbParameter("@LastLoginIP", OleDbType.VarChar,15),
					new OleDbParameter("@LastLoginTime", OleDbType.Date),
					new OleDbParameter("@LastLogoutTime", OleDbType.Date),
					new OleDbParameter("@LoginTimes", OleDbType.Integer,4),
					new OleDbParameter("@Password", OleDbType.VarChar,50),
					new OleDbParameter("@UserName", OleDbType.VarChar,50)};
            parameters[0].Value = model.AdminStatus;
            parameters[1].Value = model.LastLoginIP;
            parameters[2].Value = model.LastLoginTime;
            parameters[3].Value = model.LastLogoutTime;
            parameters[4].Value = model.LoginTimes;
            parameters[5].Value = model.Password;
            parameters[6].Value = model.UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string UserName)
        {
            
            StringBuilder strSql=new StringBuilder();
            // Removes the row for one user name; a name with no row removes nothing.
            strSql.Append("delete from Belrolio_Admin ");
            strSql.Append(" where UserName=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,50)			};
            parameters[0].Value = UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
        }
        public void DeleteAll()
        {
            // Runs with no parameters and no where clause, so every administrator row is removed.
            DbHelperOle.ExecuteSql("delete from belrolio_admin");
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.Admin GetModel(string UserName)
        {
            
            StringBuilder strSql=new StringBuilder();
            // Selects the same seven columns that Add writes, for the row matching the user name.
            strSql.Append("select AdminStatus,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Password,UserName from Belrolio_Admin ");
            strSql.Append(" where UserName=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,50)			};
            parameters[0].Value = UserName;


            // The open reader is passed straight to DataReaderToModel.Admin, which builds the
            // model from it.
            DbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);

            return DataReaderToModel.Admin(dr);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<Belrolio.Model.Admin> GetList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select AdminStatus,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Password,UserName ");
            strSql.Append(" FROM Belrolio_Admin ");
            // strWhere is appended as raw SQL after " where ", so it must be non-null. Empty or
            // whitespace-only text returns every administrator, while text such as AdminStatus=1
            // returns only the rows with that status.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            DbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString());

            return DataReaderToModel.AdminList(dr);
        }
	}
}
