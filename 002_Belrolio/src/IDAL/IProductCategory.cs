/*
 * Declares the category data-access contract keyed by an int CategoryID; listing is unpaged,
 * filtered only by a where string, and returns model objects.
 */
using System.Collections.Generic;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层ProductCategory
	/// </summary>
	public interface IProductCategory
	{
		int GetNewID();
		void Add(Belrolio.Model.ProductCategory model);
		void Update(Belrolio.Model.ProductCategory model);
		void Delete(int CategoryID);
		Belrolio.Model.ProductCategory GetModel(int CategoryID);
		List<Belrolio.Model.ProductCategory> GetList(string strWhere);
	} 
}
