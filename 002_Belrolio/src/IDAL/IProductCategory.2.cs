using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层ProductCategory 的摘要说明。
	/// </summary>
	public interface IProductCategory
	{
		#region  成员方法
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetNewID();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(Belrolio.Model.ProductCategory model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(Belrolio.Model.ProductCategory model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int CategoryID);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Belrolio.Model.ProductCategory GetModel(int CategoryID);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);
		#endregion  成员方法
	}
}
