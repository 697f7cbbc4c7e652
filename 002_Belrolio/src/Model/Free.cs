/*
 * Plain data holder for one free-record row: private fields exposed through get/set properties,
 * with no validation or logic. It carries the record id, the product id, the user id, an integer
 * amount, the request time and two IP strings. One IP is recorded when the request is made and the
 * other when it is completed.
 */
using System;
namespace Belrolio.Model
{
    /// <summary>
    /// 免费记录表
    /// </summary>
    public class Free
    {
        private int id;
        private DateTime addTime;
        private int pid;
        private int totalFee;
        private int userID;
        private string ip;
        /// <summary>
        /// Separate from ip: that field holds the address at request time, this one the address at
        /// completion.
        /// </summary>
        private string payIP;

        public Free()
        { }

        #region Model
        /// <summary>
        /// 编号
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }

        /// <summary>
        /// 用户IP地址
        /// </summary>
        public string IP
        {
            set { ip = value; }
            get { return ip; }
        }
        /// <summary>
        /// 完成时用户IP地址
        /// </summary>
        public string PayIP
        {
            set { payIP = value; }
            get { return payIP; }
        }

        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime AddTime
        {
            // Holds the default DateTime value until it is set, since the constructor initialises
            // nothing.
            set { addTime = value; }
            get { return addTime; }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public int PID
        {
            set { pid = value; }
            get { return pid; }
        }
        /// <summary>
        /// 提取金额
        /// </summary>
        public int ToTalFee
        {
            // The property spelled ToTalFee reads and writes the totalFee field.
            set { totalFee = value; }
            get { return totalFee; }
        }
        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserID
        {
            set { userID = value; }
            get { return userID; }
        }
        #endregion Model

    }
}
