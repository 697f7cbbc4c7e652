using System;
namespace Belrolio.Model
{
    /// <summary>
    /// 数据库表Announce实体类
    /// </summary>
    [Serializable]
    public class Announce
    {
        public Announce()
        { }

        #region Model
        private DateTime addTime;
        private string author;
        private DateTime beginTime;
        private string content;
        private DateTime endTime;
        private int id;
        private string title;
        /// <summary>
        /// 公告发布时间
        /// </summary>
        public DateTime AddTime
        {
            set { addTime = value; }
            get { return addTime; }
        }
        /// <summary>
        /// 发布人
        /// </summary>
        public string Author
        {
            set { author = value; }
            get { return author; }
        }
        /// <summary>
        /// 公告有效时间起始时间
        /// </summary>
        public DateTime BeginTime
        {
            set { beginTime = value; }
            get { return beginTime; }
        }
        /// <summary>
        /// 公告内容
        /// </summary>
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        /// <summary>
        /// 公告有效时间结束时间
        /// </summary>
        public DateTime EndTime
        {
            set { endTime = value; }
            get { return endTime; }
        }
        /// <summary>
        /// 公告ID
        /// </summary>
        public int ID
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 公告标题
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        #endregion Model
    }
}
