using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Product 的摘要说明。
	/// </summary>
	public partial interface IProduct
	{
		#region  成员方法

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        DataSet GetList(int count, string flds, string strWhere, string strOrder);
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder);
		#endregion  成员方法
	}
}
