/*
 * Declares product-tag link access, deleting by PID or by tag ID.
 */
using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层ProductTag
	/// </summary>
	public interface IProductTag
	{
		void Add(Belrolio.Model.ProductTag model);
		void Update(Belrolio.Model.ProductTag model);
		void Delete(int PID);
		DataSet GetList(string strWhere);
		/// <summary>
		/// Takes tag IDs and names as strings for one product ID.
		/// </summary>
		string Add(string tagIDs, string tagNames, int productID);
		void TagDelete(int tagid);
	} 
}
