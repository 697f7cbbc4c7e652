/*
 * Declares search-record access: add, delete by ID, and paged filtered listing returned as a
 * DataSet, with a matching count.
 */
using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层SearchRecord
	/// </summary>
	public interface ISearchRecord
	{
		void Add(Belrolio.Model.SearchRecord model);
		void Delete(int ID);
		DataSet GetList(int PageSize,int PageIndex,string strWhere,string strOrder);
		int GetCount(string strWhere);
	} 
}
