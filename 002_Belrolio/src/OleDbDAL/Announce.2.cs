using System;
using System.Data;
using System.Text;
using Belrolio.Common;
using System.Data.OleDb;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Announce
    /// </summary>
    public class Announce : Belrolio.IDAL.IAnnounce
    {
        public Announce()
        { }
        #region  BasicMethod
        /// <summary>
        /// 得到新的ID
        /// </summary>
        public int GetNewID()
        {
            return DbHelperOle.GetMaxID("id", "Belrolio_Announce") + 1;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Announce model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_Announce(");
            strSql.Append("AddTime,Author,BeginTime,Content,EndTime,ID,Title)");
            strSql.Append(" values (");
            strSql.Append("@AddTime,@Author,@BeginTime,@Content,@EndTime,@ID,@Title)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@Author", OleDbType.VarChar,50),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@Content", OleDbType.VarChar,0),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@Title", OleDbType.VarChar,255)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.Author;
            parameters[2].Value = model.BeginTime;
            parameters[3].Value = model.Content;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.ID;
            parameters[6].Value = model.Title;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Belrolio.Model.Announce model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Belrolio_Announce set ");
            strSql.Append("AddTime=@AddTime,");
            strSql.Append("Author=@Author,");
            strSql.Append("BeginTime=@BeginTime,");
            strSql.Append("Content=@Content,");
            strSql.Append("EndTime=@EndTime,");
            strSql.Append("ID=@ID,");
            strSql.Append("Title=@Title");
            strSql.Append(" where ID=@ID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@Author", OleDbType.VarChar,50),
					new OleDbParameter("@BeginTime", OleDbType.Date),
					new OleDbParameter("@Content", OleDbType.VarChar,0),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@ID", OleDbType.Integer,4),
					new OleDbParameter("@Title", OleDbType.VarChar,255)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.Author;
            parameters[2].Value = model.BeginTime;
            parameters[3].Value = model.Content;
            parameters[4].Value = model.EndTime;
            parameters[5].Value = model.ID;
            parameters[6].Value = model.Title;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Belrolio_Announce ");
            strSql.Append(" where ID=@ID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
            parameters[0].Value = ID;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Belrolio.Model.Announce GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select AddTime,Author,BeginTime,Content,EndTime,ID,Title from Belrolio_Announce ");
            strSql.Append(" where ID=@ID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ID", OleDbType.Integer,4)			};
            parameters[0].Value = ID;

            Belrolio.Model.Announce model = new Belrolio.Model.Announce();
            DataSet ds = DbHelperOle.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["AddTime"].ToString() != "")
                {
                    model.AddTime = DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
                }
                model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                if (ds.Tables[0].Rows[0]["BeginTime"].ToString() != "")
                {
                    model.BeginTime = DateTime.Parse(ds.Tables[0].Rows[0]["BeginTime"].ToString());
                }
                model.Content = ds.Tables[0].Rows[0]["Content"].ToString();
                if (ds.Tables[0].Rows[0]["EndTime"].ToString() != "")
                {
                    model.EndTime = DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                model.Title = ds.Tables[0].Rows[0]["Title"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int count, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + count.ToString() + " AddTime,Author,BeginTime,Content,EndTime,ID,Title ");
            strSql.Append(" FROM Belrolio_Announce ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOle.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
