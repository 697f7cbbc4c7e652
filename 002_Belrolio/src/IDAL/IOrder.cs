/*
 * Declares the order data-access contract, keyed by an int OrderID, covering create, read, update,
 * delete and paged listing.
 */
using System.Collections.Generic;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Order
	/// </summary>
	public interface IOrder
	{
		int GetNewID();
		bool Exists(int OrderID);
		void Add(Belrolio.Model.Order model);
		void Update(Belrolio.Model.Order model);
		void Delete(int OrderID);
		Belrolio.Model.Order GetModel(int OrderID);
		List<Belrolio.Model.Order> GetList(int PageSize,int PageIndex,string strWhere,string strOrder);
		/// <summary>
		/// Takes the same filter string as GetList.
		/// </summary>
		int GetCount(string strWhere);
	} 
}
