using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Admin 的摘要说明。
	/// </summary>
	public interface IAdmin
	{
		#region  成员方法

		/// <summary>
		/// 删除所有记录
		/// </summary>
		void DeleteAll();
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string UserName);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.Admin model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.Admin model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(string UserName);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.Admin GetModel(string UserName);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);
		#endregion  成员方法
	}
}
