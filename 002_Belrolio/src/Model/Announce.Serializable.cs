using System;
namespace Belrolio.Model
{
    /// <summary>
    /// 数据库表Announce实体类
    /// </summary>
    [Serializable]
    public partial class Announce
    {
    }
}
