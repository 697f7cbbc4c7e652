/*
 * Holds one announcement as plain fields behind get/set properties: title, content, author, when
 * it was added, and the begin and end of the period it is shown to users. No property checks its
 * value, so nothing here keeps BeginTime before EndTime.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 公告(Announce)
    /// </summary>
    public partial class Announce
    {
        /// <summary>
        /// The DateTime fields hold DateTime.MinValue until set, and the string fields hold null.
        /// </summary>
        private DateTime addTime;
        private string author;
        private DateTime beginTime;
        private string content;
        private DateTime endTime;
        /// <summary>
        /// An announcement whose ID has never been set reports 0.
        /// </summary>
        private int id = 0;
        private string title;

        /// <summary>
        /// Takes no arguments; every field keeps its default until a property is set.
        /// </summary>
        public Announce()
        { }
        /// <summary>
        /// 发布时间
        /// </summary>
           public DateTime AddTime
        {
            get
            {
                // Returns the field directly with no conversion; every property in this class
                // works the same way.
                return addTime;
            }
            set
            {
                addTime = value;
            }
        }

        /// <summary>
        /// 作者
        /// </summary>
        public string Author
        {
            get
            {
                return author;
            }
            set
            {
                author = value;
            }
        }

        /// <summary>
        /// 开始时间---用户可看见
        /// </summary>
        public DateTime BeginTime
        {
            // BeginTime and EndTime are stored exactly as given, with no time-zone conversion.
            get
            {
                return beginTime;
            }
            set
            {
                beginTime = value;
            }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// 结束时间---用户可看见
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
            }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

    }
}
