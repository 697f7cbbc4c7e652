using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Tags 的摘要说明。
	/// </summary>
	public interface ITags
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

		/// <summary>
		/// 是否存在记录
		/// </summary>
		bool Exists(string TagName);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Tag model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.Tag model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int TagID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.Tag GetModel(int TagID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(int count,string strWhere,string strOrder);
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
