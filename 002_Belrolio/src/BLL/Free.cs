/*
 * Gives business-layer access to free records by forwarding each call unchanged to a factory-built
 * data object. GetCount, given the same where string as GetList, returns the total that paging
 * needs beside one page of rows.
 */
using System.Data;
namespace Belrolio.BLL
{
	/// <summary>
	/// 免费记录
	/// </summary>
	public class Free
	{
		private readonly IDAL.IFree dal = DALFactory.DataAccess.CreateFree();

		public int GetNewID()
		{
			return dal.GetNewID();
		}

		public void Add(Belrolio.Model.Free model)
		{
			dal.Add(model);
		}

		public void Delete(int id)
		{
			dal.Delete(id);
		}

		public DataSet GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
		{
			return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
		}

		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
	}
}
