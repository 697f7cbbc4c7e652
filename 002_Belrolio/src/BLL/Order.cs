/*
 * Gives business-layer access to orders by forwarding every call unchanged to a data object the
 * factory creates per instance. GetList returns one page of typed orders. GetCount, given the same
 * where string, returns the total row count, so callers pair the two for paging.
 */
using System.Collections.Generic;
namespace Belrolio.BLL
{
	/// <summary>
	/// Order
	/// </summary>
	public class Order
	{
		private readonly IDAL.IOrder dal = DALFactory.DataAccess.CreateOrder();

		public int GetNewID()
		{
			return dal.GetNewID();
		}

		public void Add(Belrolio.Model.Order model)
		{
			dal.Add(model);
		}

		public void Update(Belrolio.Model.Order model)
		{
			dal.Update(model);
		}

		public Belrolio.Model.Order GetModel(int OrderID)
		{
			return dal.GetModel(OrderID);
		}

		public List<Belrolio.Model.Order> GetList(int PageSize, int PageIndex, string strWhere, string strOrder)
		{
			return dal.GetList(PageSize, PageIndex, strWhere, strOrder);
		}

		public int GetCount(string strWhere)
		{
			return dal.GetCount(strWhere);
		}
	}
}
