/*
 * Declares the data-access operations for users that the Users business class calls through
 * DataAccess.CreateUsers. Lookups and deletes come in pairs, one by numeric ID and one by user
 * name. Paged listing and counting take a raw filter string and order string.
 */
using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Users 的摘要说明。
	/// </summary>
	public interface IUsers
	{
		#region  成员方法
		/// <summary>
		/// 得到最大ID
		/// </summary>
		int GetNewID();

        /// <summary>
        /// 设置积分
        /// </summary>
        /// <param name="balance">积分</param> 
        /// <param name="userid">用户ID</param>
        void SetBalance(int userid, int balance);
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string UserName);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.User model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.User model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(string UserName);
		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int UserId);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.User GetModel(int UserID);
		/// <summary>
		/// This overload looks a user up by name instead of ID. Users.GetModel(string) calls it
		/// directly.
		/// </summary>
		Belrolio.Model.User GetModel(string UserName);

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
