using System.Data.OleDb;
using System.Data.Common;


namespace Belrolio.Common
{
    /// <summary>
    /// 执行后的操作
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 如果后面有语句则继续
        /// </summary>
        WhenHaveContine,
        /// <summary>
        /// 如果后面没有语句则继续
        /// </summary>
        WhenNoHaveContine,
        /// <summary>
        /// 执行多个语句后测试受影响行数
        /// </summary>
        ExcuteEffectRows,
        /// <summary>
        /// 发生Solicitation异常情况
        /// </summary>
        SolicitationEvent
    }
}
