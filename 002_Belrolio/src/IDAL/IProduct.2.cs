using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Product 的摘要说明。
	/// </summary>
	public interface IProduct
	{
		#region  成员方法

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetNewID();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Product model);/// <summary>
		/// 增加一次点击数
		/// </summary>
		int UpdateHits(int id);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.Product model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int ProductID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.Product GetModel(int ProductID);

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        DataSet GetList(int count, string flds, string strWhere, string strOrder);
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		DataSet GetListByTagID(int TagID,int count, string flds, string strWhere, string strOrder);
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);
		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		int GetCount(string strWhere);
		#endregion  成员方法
	}
}
