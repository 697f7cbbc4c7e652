using System;
namespace Belrolio.Model
{
    /// <summary>
    ///系统Product实体类
    /// </summary>
    [Serializable]
    public partial class Product : ProductBase
    {
    }
}
