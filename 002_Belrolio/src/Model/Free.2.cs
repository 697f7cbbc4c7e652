using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 打赏表
    /// </summary>
    public class Free
    {
        public Free()
        { }
        #region Model
        private int id;
        private DateTime addTime;
        private int pid;
        private int totalFee;
        private int userID;
        private string ip;
        private string payIP;

        /// <summary>
        /// 订单的自增编号
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 用户IP
        /// </summary>
        public string IP
        {
            set { ip = value; }
            get { return ip; }
        }
        /// <summary>
        /// 付款IP
        /// </summary>
        public string PayIP
        {
            set { payIP = value; }
            get { return payIP; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime AddTime
        {
            set { addTime = value; }
            get { return addTime; }
        }
        /// <summary>
        /// 打赏的文章ID
        /// </summary>
        public int PID
        {
            set { pid = value; }
            get { return pid; }
        }
        /// <summary>
        /// 打赏金额
        /// </summary>
        public int ToTalFee
        {
            set { totalFee = value; }
            get { return totalFee; }
        }
        /// <summary>
        /// 打赏用户
        /// </summary>
        public int UserID
        {
            set { userID = value; }
            get { return userID; }
        }
        #endregion Model
    }
}
