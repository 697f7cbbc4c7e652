/*
 * Declares tag data-access keyed by an int TagID, with existence checked by TagName.
 */
using System.Collections.Generic;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Tag
	/// </summary>
	public interface ITag
	{
		int GetNewID();
		bool Exists(string TagName);
		void Add(Belrolio.Model.Tag model);
		void Update(Belrolio.Model.Tag model);
		void Delete(int TagID);
		Belrolio.Model.Tag GetModel(int TagID);
		/// <summary>
		/// Selects by count rather than by page size and index, unlike the overload below.
		/// </summary>
		List<Belrolio.Model.Tag> GetList(int count,string strWhere,string strOrder);
		List<Belrolio.Model.Tag> GetList(int PageSize,int PageIndex,string strWhere,string strOrder);
		int GetCount(string strWhere);
	} 
}
