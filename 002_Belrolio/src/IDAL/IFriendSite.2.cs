using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层FriendSite 的摘要说明。
	/// </summary>
	public partial interface IFriendSite
	{
	}
}
