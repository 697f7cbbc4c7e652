/*
 * OLE DB data access for the Belrolio_Tags table, implementing ITag. Single-row operations use
 * OleDbParameter arrays bound by position. The list and count queries splice caller-supplied where
 * and order fragments into the SQL. GetList comes in two forms: a top-N list with an optional
 * order, and a paged list that skips earlier pages with a not-in subquery over tagid. Every read
 * passes the open reader from DbHelperOle to DataReaderToModel, which builds the Tag models.
 */
using System;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;
using System.Collections.Generic;

namespace Belrolio.OleDbDAL
{
	/// <summary>
    /// 数据访问类:Tag
	/// </summary>
	public class Tag :ITag
	{
		public Tag()
		{}

        public int GetNewID()
        {
            // The next id is the current maximum tagid plus one.
            return DbHelperOle.GetMaxID("tagid", "Belrolio_Tags") + 1;
        }  
	
		/// <summary>
        /// 是否存在该记录
		/// </summary>
        public bool Exists(string TagName)
		{
			StringBuilder strSql=new StringBuilder();
            // Counts the rows whose name matches; DbHelperOle.Exists turns that count into the
            // boolean result.
            strSql.Append("select count(1) from Belrolio_Tags");
            strSql.Append(" where TagName=@TagName ");

            OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,100)};
            parameters[0].Value = TagName;

            return DbHelperOle.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_Tags(");
            strSql.Append("AddTime,TagID,TagName,TagNum,TagState,UpdateTime)");
			strSql.Append(" values (");
            strSql.Append("@AddTime,@TagID,@TagName,@TagNum,@TagState,@UpdateTime)");

			// The parameters follow the column order AddTime, TagID, TagName, TagNum, TagState,
			// UpdateTime, because OLE DB binds by position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@TagName", OleDbType.VarChar,50),
					new OleDbParameter("@TagNum", OleDbType.VarChar,255),
					new OleDbParameter("@TagState", OleDbType.Integer,4),
					new OleDbParameter("@UpdateTime", OleDbType.Date)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.TagID;
            parameters[2].Value = model.TagName;
            parameters[3].Value = model.TagNum;
            parameters[4].Value = model.TagState;
            parameters[5].Value = model.UpdateTime;
            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrolio_Tags set ");
            strSql.Append("AddTime=@AddTime,");
            strSql.Append("TagID=@TagID,");
            strSql.Append("TagName=@TagName,");
            strSql.Append("TagNum=@TagNum,");
            strSql.Append("TagState=@TagState,");
            strSql.Append("UpdateTime=@UpdateTime");
            strSql.Append(" where TagID=@TagID ");

			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@TagName", OleDbType.VarChar,50),
					new OleDbParameter("@TagNum", OleDbType.VarChar,255),
					new OleDbParameter("@TagState", OleDbType.Integer,4),
					new OleDbParameter("@UpdateTime", OleDbType.Date)};
            parameters[0].Value = model.AddTime;
            parameters[1].Value = model.TagID;
            parameters[2].Value = model.TagName;
            parameters[3].Value = model.TagNum;
            parameters[4].Value = model.TagState;
            parameters[5].Value = model.UpdateTime;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int TagID)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from Belrolio_Tags ");
            strSql.Append(" where TagID=@TagID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagID", OleDbType.Integer,4)			};
			parameters[0].Value = TagID;

            DbHelperOle.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.Tag GetModel(int TagID)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select AddTime,TagID,TagName,TagNum,TagState,UpdateTime from Belrolio_Tags ");
            strSql.Append(" where TagID=@TagID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagID", OleDbType.Integer,4)			};
			parameters[0].Value = TagID;

            // Both GetModel overloads build the same select and differ only in the column used in
            // the where clause.
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);
            return DataReaderToModel.Tag(dr);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.Tag GetModel(string TagName)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select AddTime,TagID,TagName,TagNum,TagState,UpdateTime from Belrolio_Tags ");
            strSql.Append(" where TagName=@TagName ");
			// The parameter is named @TagID, but binding is by position, so it supplies the value
			// for the @TagName placeholder.
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagID", OleDbType.VarChar)			};
			parameters[0].Value = TagName;

            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString(), parameters);
            return DataReaderToModel.Tag(dr);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Belrolio.Model.Tag> GetList(int count, string strWhere, string strOrder)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            // A count of 0 adds no top clause, so every matching row is returned; a count of 20
            // gives "select  top 20 AddTime,...".
            if (count != 0)
            {
                strSql.Append(" top " + count.ToString());
            }
           strSql.Append(" AddTime,TagID,TagName,TagNum,TagState,UpdateTime ");
			strSql.Append(" FROM Belrolio_Tags ");
			// strWhere must not be null here because Trim is called on it, while strOrder may be
			// null or empty, in which case ordering is skipped.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            if (!string.IsNullOrEmpty(strOrder))
            {
                strSql.Append(" order by " + strOrder);
            }
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString());
           return DataReaderToModel.TagList(dr);
		}
        /// <summary>
        /// 获得前几行数据，分页模式
        /// </summary>
        public List<Belrolio.Model.Tag> GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {
            // The default order is newest tagid first. The same order is used both inside the
            // subquery and outside it, so page boundaries line up.
            if (string.IsNullOrEmpty(strOrder))
            {
                strOrder = "[tagid] desc";
            }
            StringBuilder strSql = new StringBuilder();
            // PageSize limits every page, and the where clause always ends with either the not-in
            // test or 1=1.
            strSql.Append("select top ");
            strSql.Append(PageSize);
            strSql.Append(" *  from Belrolio_Tags where ");
            if (!string.IsNullOrEmpty(strWhere))
            {
                // The caller's condition is joined to the rest with "and", so it must be a
                // complete boolean expression.
                strSql.Append(strWhere + " and ");
            }
            if (PageIndex > 1)
            {
                // Rows on earlier pages are skipped by id. With PageSize 10 and PageIndex 3,
                // startIndex is 20, so the query takes the top 10 rows whose tagid is not among
                // the first 20 under the same filter and order.
                int startIndex = (PageIndex - 1) * PageSize;
                strSql.Append(" tagid not in ");
                strSql.Append("(select top " + startIndex.ToString() + " tagid from Belrolio_Tags ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + strOrder + ")");
                strSql.Append(" order by " + strOrder);
            }
            else
            {
                // Page 1, or any index below 2, needs nothing skipped; "1=1" completes the where
                // clause, including after a trailing "and ".
                strSql.Append(" 1=1 " + " order by " + strOrder);
            }
            OleDbDataReader dr = DbHelperOle.ExecuteReader(strSql.ToString());
            return DataReaderToModel.TagList(dr);
          }
        public int GetCount(string strWhere)
        {
            // Counts tagid over the rows that match the optional condition; a null or empty
            // strWhere counts the whole table.
            string sql = "select count(tagid) from belrolio_Tags ";
            if (!string.IsNullOrEmpty(strWhere))
                sql += " where " + strWhere;
            object count = DbHelperOle.GetSingle(sql);
            int icount;
            // TryParse leaves icount at 0 when the value is not an integer.
            int.TryParse(count.ToString(), out icount);
            return icount;
        }
	}
}
