/*
 * Declares the product data-access contract; its list queries return a DbDataReader rather than
 * model lists, and take an flds string alongside the filter and ordering strings.
 */
using System.Data.Common;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Product
	/// </summary>
	public partial interface IProduct
	{
		int GetNewID();
		void Add(Belrolio.Model.Product model);
		int UpdateHits(int id);
		void Up(int id);
		void Update(Belrolio.Model.Product model);
		void Delete(int ProductID);
		Belrolio.Model.Product GetModel(int ProductID);
		/// <summary>
		/// Limits results by count rather than by page.
		/// </summary>
		DbDataReader GetListByTagID(int TagID, int count, string flds, string strWhere, string strOrder);
		DbDataReader GetListByUserName(string UserName, string flds, string strWhere, string strOrder);
		DbDataReader GetList(int PageSize, int PageIndex, string flds, string strWhere, string strOrder);
		int GetCount(string strWhere);
	} 
}
