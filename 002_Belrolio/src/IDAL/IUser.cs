/*
 * Declares user data-access where a user can be found or deleted by either int ID or UserName;
 * existence is checked by name only.
 */
using System.Collections.Generic;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层User
	/// </summary>
	public interface IUser
	{
		int GetNewID();
		/// <summary>
		/// The balance is passed as an int.
		/// </summary>
		void SetBalance(int userid, int balance);
		bool Exists(string UserName);
		void Add(Belrolio.Model.User model);
		void Update(Belrolio.Model.User model);
		void Delete(string UserName);
		void Delete(int UserId);
		Belrolio.Model.User GetModel(int UserID);
		Belrolio.Model.User GetModel(string UserName);
		List<Belrolio.Model.User> GetList(int PageSize,int PageIndex,string strWhere,string strOrder);
		int GetCount(string strWhere);
	} 
}
