using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层FriendSite 的摘要说明。
	/// </summary>
	public interface IFriendSite
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.FriendSite model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.FriendSite model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int SiteID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.FriendSite GetModel(int SiteID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);
		#endregion  成员方法
	}
}
