using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层ProductTags 的摘要说明。
	/// </summary>
	public interface IProductTags
	{
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.ProductTag model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.ProductTag model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int PID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);
        /// <summary>
        /// 修改标签
        /// </summary>
		string Add(string tagIDs, string tagNames, int productID);
		/// <summary>
		/// 删除标签
		/// </summary>
		void TagDelete(int tagid);
		#endregion  成员方法
	}
}
