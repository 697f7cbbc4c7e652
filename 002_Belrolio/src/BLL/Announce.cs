/*
 * Gives business-layer access to announcements: every method hands its arguments unchanged to one
 * data-access object, which the factory builds when the instance is created. No checks or caching
 * happen here.
 */
using System.Collections.Generic;
namespace Belrolio.BLL
{
	/// <summary>
	/// Announce
	/// </summary>
	public class Announce
	{
		private readonly IDAL.IAnnounce dal = DALFactory.DataAccess.CreateAnnounce();

		public int GetNewID()
		{
			return dal.GetNewID();
		}

		public void Add(Belrolio.Model.Announce model)
		{
			dal.Add(model);
		}

		public void Update(Belrolio.Model.Announce model)
		{
			dal.Update(model);
		}

		public void Delete(int ID)
		{
			dal.Delete(ID);
		}

		public Belrolio.Model.Announce GetModel(int ID)
		{
			return dal.GetModel(ID);
		}

		/// <summary>
		/// 所有公告, 新的在前
		/// </summary>
		public List<Belrolio.Model.Announce> GetAllList()
		{
			return dal.GetList(int.MaxValue, "");
		}
	}
}
