using System.Data.SqlClient;
using System.Security.Cryptography;


namespace Belrolio.Common
{
    /// <summary>
    /// 多个sql执行后的命令
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 如果二条SQL有关系时(一对多)，当第一条SQL执行失败，将不执行第二条  
        /// </summary>
        None = 0,
        /// <summary>
        /// 如果二条SQL有关系时，第一条执行完之后，再执行第二条SQL，而且会传接第一条SQL影响行数。  
        /// 当存在二个以上SQL时，视为是一个存储过程  
        /// </summary>
        WhenHaveContine = 1,
        /// <summary>
        ///  当第一条SQL执行成功，则执行第二条SQL,而且第二条之后的SQL执行情况与第二条无关   
        /// </summary>
        WhenNoHaveContine = 2,
        /// <summary>
        /// 无论是否有关系，都会执行。只知道执行情况，不知道影响行数  
        /// </summary>
        ExcuteEffectRows = 3,
        /// <summary>
        /// 当引发的事件 
        /// </summary>
        SolicitationEvent = 4
    }
}
