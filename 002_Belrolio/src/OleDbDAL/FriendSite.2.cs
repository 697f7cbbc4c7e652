using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using Belrolio.Common;
using Belrolio.Model;
using Belrolio.IDAL;
namespace Belrolio.OleDbDAL
{
	/// <summary>
	/// 数据访问类:FriendSite
	/// </summary>
	public partial class FriendSite:IFriendSite
	{
	}
}
