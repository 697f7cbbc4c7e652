/*
 * Reads and writes rows of the Belrolio_FriendSite table through DbHelperOle, with each row
 * matching one Model.FriendSite. Writes build SQL with placeholders and pass the values in an
 * OleDbParameter array. Reads pass the resulting data reader to DataReaderToModel, which builds
 * the single model or the list. Add takes SiteID from the model, so a caller can get an id from
 * GetNewID and set it before adding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using Belrolio.IDAL;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类:FriendSite
	/// </summary>
	public class FriendSite:IFriendSite
	{
		public FriendSite()
		{}
		#region  BasicMethod

		/// <summary>
		/// 获得新的ID
		/// </summary>
		public int GetNewID()
		{
			// Takes the largest siteid now stored and adds one, so a highest id of 41 gives 42.
			// Nothing is stored by this call, so two calls made before an Add return the same
			// number.
			return Belrolio.Common.DbHelperOle.GetMaxID("siteid", "Belrolio_FriendSite") + 1; 
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.FriendSite model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Belrolio_FriendSite(");
			strSql.Append("AddTime,EndTime,Hits,LinkType,LogoUrl,OrderID,Passed,SiteID,SiteIntro,SiteName,SiteUrl)");
			strSql.Append(" values (");
			strSql.Append("@AddTime,@EndTime,@Hits,@LinkType,@LogoUrl,@OrderID,@Passed,@SiteID,@SiteIntro,@SiteName,@SiteUrl)");
			// OLE DB binds parameters by position, not by name, so this array must keep the order
			// of the placeholders in the values list. Changing the order of either one silently
			// swaps values between columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Hits", OleDbType.Integer,4),
					new OleDbParameter("@LinkType", OleDbType.Integer),
					new OleDbParameter("@LogoUrl", OleDbType.VarChar,255),
					new OleDbParameter("@OrderID", OleDbType.Integer,4),
					new OleDbParameter("@Passed", OleDbType.Boolean,2),
					new OleDbParameter("@SiteID", OleDbType.Integer,4),
					new OleDbParameter("@SiteIntro", OleDbType.VarChar,255),
					new OleDbParameter("@SiteName", OleDbType.VarChar,100),
					new OleDbParameter("@SiteUrl", OleDbType.VarChar,255)};
			// Each index sets the parameter declared at the same position above, so index 7 is
			// @SiteID.
			parameters[0].Value = model.AddTime;
			parameters[1].Value = model.EndTime;
			parameters[2].Value = model.Hits;
			parameters[3].Value = model.LinkType;
			parameters[4].Value = model.LogoUrl;
			parameters[5].Value = model.OrderID;
			parameters[6].Value = model.Passed;
			parameters[7].Value = model.SiteID;
			parameters[8].Value = model.SiteIntro;
			parameters[9].Value = model.SiteName;
			parameters[10].Value = model.SiteUrl;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.FriendSite model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Belrolio_FriendSite set ");
			strSql.Append("AddTime=@AddTime,");
			strSql.Append("EndTime=@EndTime,");
			strSql.Append("Hits=@Hits,");
			strSql.Append("LinkType=@LinkType,");
			strSql.Append("LogoUrl=@LogoUrl,");
			strSql.Append("OrderID=@OrderID,");
			strSql.Append("Passed=@Passed,");
			strSql.Append("SiteID=@SiteID,");
			strSql.Append("SiteIntro=@SiteIntro,");
			strSql.Append("SiteName=@SiteName,");
			strSql.Append("SiteUrl=@SiteUrl");
			// The row is found by its SiteID, so the model's SiteID must name an existing row. An
			// id that matches no row updates nothing.
			strSql.Append(" where SiteID=@SiteID ");
			// Declared in the same order as the SET list above, because positional binding depends
			// on that order.
			OleDbParameter[] parameters = {
					new OleDbParameter("@AddTime", OleDbType.Date),
					new OleDbParameter("@EndTime", OleDbType.Date),
					new OleDbParameter("@Hits", OleDbType.Integer,4),
					new OleDbParameter("@LinkType", OleDbType.Integer),
					new OleDbParameter("@LogoUrl", OleDbType.VarChar,255),
					new OleDbParameter("@OrderID", OleDbType.Integer,4),
					new OleDbParameter("@Passed", OleDbType.Boolean,2),
					new OleDbParameter("@SiteID", OleDbType.Integer,4),
					new OleDbParameter("@SiteIntro", OleDbType.VarChar,255),
					new OleDbParameter("@SiteName", OleDbType.VarChar,100),
					new OleDbParameter("@SiteUrl", OleDbType.VarChar,255)};
			parameters[0].Value = model.AddTime;
			parameters[1].Value = model.EndTime;
			parameters[2].Value = model.Hits;
			parameters[3].Value = model.LinkType;
			parameters[4].Value = model.LogoUrl;
			parameters[5].Value = model.OrderID;
			parameters[6].Value = model.Passed;
			parameters[7].Value = model.SiteID;
			parameters[8].Value = model.SiteIntro;
			parameters[9].Value = model.SiteName;
			parameters[10].Value = model.SiteUrl;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int SiteID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Belrolio_FriendSite ");
			// Deletes every row whose SiteID matches. An id that matches no row removes nothing.
			strSql.Append(" where SiteID=@SiteID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@SiteID", OleDbType.Integer,4)			};
			parameters[0].Value = SiteID;

			DbHelperOle.ExecuteSql(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.FriendSite GetModel(int SiteID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AddTime,EndTime,Hits,LinkType,LogoUrl,OrderID,Passed,SiteID,SiteIntro,SiteName,SiteUrl from Belrolio_FriendSite ");
			strSql.Append(" where SiteID=@SiteID ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@SiteID", OleDbType.Integer,4)			};
			parameters[0].Value = SiteID;

			// The reader goes straight to DataReaderToModel.FriendSite, and its result is returned
			// unchanged.
			OleDbDataReader reader=DbHelperOle.ExecuteReader(strSql.ToString(),parameters);
			return DataReaderToModel.FriendSite(reader);

		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Belrolio.Model.FriendSite> GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AddTime,EndTime,Hits,LinkType,LogoUrl,OrderID,Passed,SiteID,SiteIntro,SiteName,SiteUrl ");
			strSql.Append(" FROM Belrolio_FriendSite ");
			// strWhere must not be null, since Trim is called on it. An empty or whitespace-only
			// value selects every row.
			if(strWhere.Trim()!="")
			{
				// The condition text is appended exactly as given, without parameters, so it must
				// be valid SQL for this table. For example, "Passed=true" gives "... FROM
				// Belrolio_FriendSite  where Passed=true".
				strSql.Append(" where "+strWhere);
			}
			OleDbDataReader reader=DbHelperOle.ExecuteReader(strSql.ToString());
			return DataReaderToModel.FriendSiteList(reader);
		}
		#endregion  BasicMethod
	}
}
