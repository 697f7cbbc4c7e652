using System;
namespace Belrolio.Model
{
	/// <summary>
	/// ProductTag:实体类
	/// </summary>
    public partial class ProductTag
    {
    }
}
