using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Announce 的摘要说明。
	/// </summary>
	public partial interface IAnnounce
	{
	}
}
