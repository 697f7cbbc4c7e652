/*
 * Plain data holder for one search keyword record; each property reads and writes its backing
 * field with no checks, and the fields carry defaults so a new instance has usable values before
 * any are set.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 搜索关键词
    /// </summary>
    public class SearchRecord
    {
        #region 私有
        private int id;
        private string keyWord;
        /// <summary>
        /// Set when the object is constructed, so an unset AddTime holds the creation time rather
        /// than DateTime.MinValue.
        /// </summary>
        private DateTime addTime = DateTime.Now;
        /// <summary>
        /// Status starts at 0 unless a caller assigns another value.
        /// </summary>
        private int status = 0;
        private string username = "";
        private string ip = "0.0.0.0";
        #endregion

        #region 构造函数
        public SearchRecord()
        {
        }

        #endregion

        #region 属性 get set
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 关键词
        /// </summary>
        public string KeyWord
        {
            get { return keyWord; }
            set { keyWord = value; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// 搜索用户名
        /// </summary>
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// ip
        /// </summary>
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime AddTime
        {
            get { return addTime; }
            set { addTime = value; }
        }

        #endregion
    }
}
