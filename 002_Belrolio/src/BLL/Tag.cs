/*
 * Business-layer access to tags; each call is forwarded to the factory-made tag data access. The
 * only rule this class adds is the default order for the top-N list: the most-used tags come
 * first, with ties broken by the newest id.
 */
using System.Collections.Generic;
using Belrolio.Common;
using Belrolio.Model;
namespace Belrolio.BLL
{
	/// <summary>
	/// Tag
	/// </summary>
	public class Tag
	{
		private readonly IDAL.ITag dal=DALFactory.DataAccess.CreateTag();
		public Tag()
		{}
		#region  BasicMethod


		/// <summary>
		/// 是否存在该记录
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
        public List<Belrolio.Model.Tag> GetList(int count, string strWhere, string strOrder)
		{
			// A null or empty order falls back to TagNum then tagid, both descending, so the data
			// layer always receives an order by clause.
			if (string.IsNullOrEmpty(strOrder))
				strOrder = "TagNum desc,tagid desc";
			return dal.GetList(count, strWhere, strOrder);
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<Belrolio.Model.Tag> GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {
            return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
        }

        /// <summary>
        /// Returns the next id as computed by the data layer from the current maximum.
        /// </summary>
        public int GetNewID()
        {
            return dal.GetNewID();
        }
        /// <summary>
        /// Counts the rows that match the raw SQL condition, as computed by the data layer.
        /// </summary>
        public int GetCount(string strWhere)
        {
            return dal.GetCount(strWhere);
        }
		#endregion  BasicMethod
	}
}
