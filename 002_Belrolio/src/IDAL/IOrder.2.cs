using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Order 的摘要说明。
	/// </summary>
	public interface IOrder
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(int OrderID);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Order model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.Order model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int OrderID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.Order GetModel(int OrderID);

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOder);
		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		int GetCount(string strWhere);

		#endregion  成员方法
	}
}
