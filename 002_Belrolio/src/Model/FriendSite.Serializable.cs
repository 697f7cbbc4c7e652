using System;
namespace Belrolio.Model
{
    /// <summary>
    /// 数据库表FriendSite实体类
    /// </summary>
    [Serializable]
    public partial class FriendSite
    {
    }
}
