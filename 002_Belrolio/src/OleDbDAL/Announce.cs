/*
 * Reads and writes announcement rows in Belrolio_Announce through DbHelperOle, keyed by an integer
 * ID that callers take from GetNewID before Add. Add and Update bind seven values by position, in
 * the order of their column lists. Reads pass the OleDbDataReader to DataReaderToModel to build
 * Model.Announce objects, and GetList returns the newest announcements first.
 */
using System;
using System.Data.OleDb;
using System.Text;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;


namespace Belrolio.OleDbDAL
{
    /// <summary>
    /// 数据访问类:Announce
    /// </summary>
    public class Announce : IAnnounce
    {
        public Announce()
        { }

        /// <summary>
        /// 得到一个新ID
        /// </summary>
        public int GetNewID()
        {
            // Takes the largest stored id and adds one. With ids 3, 7 and 12 present the next ID
            // is 13, so gaps left by deletes are not reused.
            return DbHelperOle.GetMaxID("id", "Belrolio_Announce") + 1;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Belrolio.Model.Announce model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Belrolio_Announce(");
            // Add inserts the model's ID exactly as given, so the caller sets it first, usually
            // from GetNewID.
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
            // Indexes 0 to 6 follow the column list above, AddTime first and Title last, and OleDb
            // matches them to the placeholders in that order.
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
            // ID is also set, to the same value it is matched on. The row keeps its key and every
            // other column is replaced from the model.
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
            // Deletes the rows whose ID matches; an unknown ID removes nothing.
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


            // The reader goes straight to DataReaderToModel.Announce, which builds the single
            // model from it.
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);

            return DataReaderToModel.Announce(dr);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.List<Belrolio.Model.Announce>  GetList(int count, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // count is written into the SQL text as TOP n. A call with 5 therefore asks for the
            // first five rows under the ordering added below, which puts the newest AddTime first.
            strSql.Append("select top " + count.ToString() + " AddTime,Author,BeginTime,Content,EndTime,ID,Title ");
            strSql.Append(" FROM Belrolio_Announce");
            // strWhere must be non-null. Empty or whitespace text adds no filter; otherwise the
            // text is appended as raw SQL between the table name and the ordering.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by addtime desc");
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString());
            return DataReaderToModel.AnnounceList(dr);
        }

    }
}
