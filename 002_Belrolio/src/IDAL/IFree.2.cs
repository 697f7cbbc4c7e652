using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Free 的摘要说明。
	/// </summary>
	public interface IFree
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Free model);
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);
		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
		int GetCount(string strWhere);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int id);
		#endregion  成员方法
	}
}
