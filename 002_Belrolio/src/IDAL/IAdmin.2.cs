using System.Data;
using Belrolio.Model;
namespace Belrolio.IDAL
{
	/// <summary>
	/// 接口层Admin 的摘要说明。
	/// </summary>
	public partial interface IAdmin
	{
	}
}
