/*
 * Business-layer access to tags that mostly forwards calls to an ITags object from
 * DataAccess.CreateTags. GetModelList adds two things on top of the data layer: a default sort
 * order, and conversion of the first table of the returned DataSet into Tag objects. Nullable
 * columns are copied only when their text is not empty, and TagNum must always hold a number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.DALFactory;
using Belrolio.Model;
using Belrolio.IDAL;
namespace Belrolio.BLL
{
	/// <summary>
	/// Tags
	/// </summary>
	public class Tags
	{
        private readonly ITags dal = DataAccess.CreateTags();
		public Tags()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在记录
		/// </summary>
		public bool Exists(string TagName)
		{
			return dal.Exists(TagName);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.Tag model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(Belrolio.Model.Tag model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int TagID)
		{
			
			dal.Delete(TagID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Belrolio.Model.Tag GetModel(int TagID)
		{
			
			return dal.GetModel(TagID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int count,string strWhere,string strOrder)
		{
			return dal.GetList(count,strWhere,strOrder);
        }
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Belrolio.Model.Tag> GetModelList(int count, string strWhere, string strOrder)
		{
			// With no order given, tags sort by TagNum descending, and ties go to the higher
			// tagid. So rows (TagNum 5, id 2), (5, 9) and (8, 1) come back as id 1, then 9, then
			// 2.
			if (string.IsNullOrEmpty(strOrder))
				strOrder = "TagNum desc,tagid desc";
			DataSet ds = dal.GetList(count, strWhere, strOrder);
			List<Belrolio.Model.Tag> list = new List<Belrolio.Model.Tag>();
			int n = ds.Tables[0].Rows.Count;
			if (n > 0)
			{
				for (int i = 0; i < n; i++)
				{
					Belrolio.Model.Tag m = new Belrolio.Model.Tag();
					// A DBNull column gives "" from ToString, so the empty check leaves AddTime at
					// its default instead of letting DateTime.Parse throw.
					if (ds.Tables[0].Rows[i]["AddTime"].ToString() != "")
					{
						m.AddTime = DateTime.Parse(ds.Tables[0].Rows[i]["AddTime"].ToString());
					}
					if (ds.Tables[0].Rows[i]["TagID"].ToString() != "")
					{
						m.TagID = int.Parse(ds.Tables[0].Rows[i]["TagID"].ToString());
					}
					m.TagName = ds.Tables[0].Rows[i]["TagName"].ToString();
					// Unlike the other numeric columns, TagNum is parsed with no empty check, so a
					// null or non-numeric value throws here and ends the whole list.
					m.TagNum = int.Parse(ds.Tables[0].Rows[i]["TagNum"].ToString());
					if (ds.Tables[0].Rows[i]["TagState"].ToString() != "")
					{
						m.TagState = int.Parse(ds.Tables[0].Rows[i]["TagState"].ToString());
					}
					if (ds.Tables[0].Rows[i]["UpdateTime"].ToString() != "")
					{
						m.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[i]["UpdateTime"].ToString());
					}

					list.Add(m);
				}
			}
			return list;
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
		{
			return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
		}
		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetNewID()
		{
			return dal.GetNewID();
		}
		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}

		#endregion  BasicMethod
	}
}
