using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Free 的摘要说明。
	/// </summary>
	public partial interface IFree
	{
	}
}
