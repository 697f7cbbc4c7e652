using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Order 的摘要说明。
	/// </summary>
	public partial interface IOrder
	{
	}
}
