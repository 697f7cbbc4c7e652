using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 打赏表
    /// </summary>
    public partial class Free
    {
    }
}
