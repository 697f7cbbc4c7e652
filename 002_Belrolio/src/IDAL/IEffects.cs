using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Effects 的摘要说明。
	/// </summary>
	public interface IEffects
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(int pid, int uid, string ip);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Effects model);

		/// <summary>
		/// 获取查询结果总行数
		/// </summary>
        int GetCount(string strWhere);
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);

		#endregion  成员方法
	}
}
