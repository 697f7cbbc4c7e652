using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Announce 的摘要说明。
	/// </summary>
	public interface IAnnounce
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Announce model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.Announce model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int ID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.Announce GetModel(int ID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(int count,string strWhere);
		#endregion  成员方法
	}
}
