using System;
using System.Data;
using System.Text;
using Belrolio.Common;
using System.Data.OleDb;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Admin
    /// </summary>
    public class Admin : Belrolio.IDAL.IAdmin
    {
        public Admin()
        { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string UserName)
        {
            StringBuilder strSql = new StringBuilder();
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_Admin(");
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
            StringBuilder strSql = new StringBuilder();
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

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_Admin ");
            strSql.Append(" where UserName=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,50)			};
            parameters[0].Value = UserName;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除所有管理员
        /// </summary>
        public void DeleteAll()
        {
            DbHelperOle.ExecuteSql("delete from belrolio_admin");
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.Admin GetModel(string UserName)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AdminStatus,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Password,UserName from Belrolio_Admin ");
            strSql.Append(" where UserName=@UserName ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@UserName", OleDbType.VarChar,50)			};
            parameters[0].Value = UserName;

            Belrolio.Model.Admin model = new Belrolio.Model.Admin();
            DataSet ds = DbHelperOle.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["AdminStatus"].ToString() != "")
                {
                    model.AdminStatus = int.Parse(ds.Tables[0].Rows[0]["AdminStatus"].ToString());
                }
                model.LastLoginIP = ds.Tables[0].Rows[0]["LastLoginIP"].ToString();
                if (ds.Tables[0].Rows[0]["LastLoginTime"].ToString() != "")
                {
                    model.LastLoginTime = DateTime.Parse(ds.Tables[0].Rows[0]["LastLoginTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LastLogoutTime"].ToString() != "")
                {
                    model.LastLogoutTime = DateTime.Parse(ds.Tables[0].Rows[0]["LastLogoutTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LoginTimes"].ToString() != "")
                {
                    model.LoginTimes = int.Parse(ds.Tables[0].Rows[0]["LoginTimes"].ToString());
                }
                model.Password = ds.Tables[0].Rows[0]["Password"].ToString();
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AdminStatus,LastLoginIP,LastLoginTime,LastLogoutTime,LoginTimes,Password,UserName ");
            strSql.Append(" FROM Belrolio_Admin ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOle.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
