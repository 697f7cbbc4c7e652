/*
 * Forwards search-record adds, deletes, paged listing and counting straight to a data-access
 * object built by the factory, with no caching or checks. The paging, filter and order arguments
 * pass through unchanged.
 */
using System.Data;
using Belrolio.Model;
using Belrolio.IDAL;
using Belrolio.DALFactory;
namespace Belrolio.BLL
{
	/// <summary>
	/// SearchRecord
	/// </summary>
	public class SearchRecord
	{
		private readonly ISearchRecord dal=DataAccess.CreateSearchRecord();
		public SearchRecord()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Belrolio.Model.SearchRecord model)
		{
			dal.Add(model);
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			dal.Delete(ID);
		}

		/// <summary>
		/// 得到数据分页
		/// </summary>
        public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
        {
            // Returns the page as a DataSet built entirely by the data layer; strWhere and
            // strOrder reach it exactly as given.
            return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
        }

        /// <summary>
        /// 得到数据条数
        /// </summary>
        public int GetCount(string strWhere)
        {
            return dal.GetCount(strWhere);
        }
		#endregion  BasicMethod
	}
}
