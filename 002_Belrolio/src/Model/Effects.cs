/*
 * Holds one record of four values, two int IDs and the IP and Refer strings, each kept in a
 * private field behind a plain get/set property with no checks.
 */
namespace Belrolio.Model
{
    /// <summary>
    /// 实体类Effects (推广点击记录)
    /// </summary>
    public class Effects
    {
        public Effects()
        { }
        #region Model
        /// <summary>
        /// The empty constructor leaves the IDs at 0, and IP and Refer at null, until they are
        /// assigned.
        /// </summary>
        private int _pid;
        private int _uid;
        private string _ip;
        private string _refer;
        /// <summary>
        /// 商品ID
        /// </summary>
        public int PID
        {
            set { _pid = value; }
            get { return _pid; }
        }
        /// <summary>
        /// 推广用户ID
        /// </summary>
        public int UID
        {
            set { _uid = value; }
            get { return _uid; }
        }
        /// <summary>
        /// 访问者IP
        /// </summary>
        public string IP
        {
            set { _ip = value; }
            get { return _ip; }
        }
        /// <summary>
        /// 来源地址
        /// </summary>
        public string Refer
        {
            set { _refer = value; }
            get { return _refer; }
        }
        #endregion Model

    }
}
