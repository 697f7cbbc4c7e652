/*
 * Holds one tag record as a serializable plain object with field-backed properties and no logic of
 * its own. A new instance starts with both timestamps at construction time, a use count of 1 and
 * state 0.
 */
using System;
namespace Belrolio.Model
{
    /// <summary>
    ///系统Tags实体类
    /// </summary>
    [Serializable]
    public class Tag
    {
        public Tag()
        { }
        #region Model
        private int _tagid;
        private string _tagname;
        /// <summary>
        /// _addtime and _updatetime each read DateTime.Now on their own, so on a new tag they can
        /// differ by a tick.
        /// </summary>
        private DateTime _addtime = DateTime.Now;
        /// <summary>
        /// A new tag counts as used once, not zero times.
        /// </summary>
        private int _tagnum = 1;
        /// <summary>
        /// State 0 means unreviewed, so every new tag starts unreviewed until TagState is set to 1.
        /// </summary>
        private int _tagstate = 0;
        private DateTime _updatetime = DateTime.Now;
        /// <summary>
        /// 标签ID
        /// </summary>
        public int TagID
        {
            set { _tagid = value; }
            get { return _tagid; }
        }
        /// <summary>
        /// 标签名称
        /// </summary>
        public string TagName
        {
            set { _tagname = value; }
            get { return _tagname; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// 标签使用次数
        /// </summary>
        public int TagNum
        {
            set { _tagnum = value; }
            get { return _tagnum; }
        }
        /// <summary>
        /// 标签状态 0:未审核 1:审核
        /// </summary>
        public int TagState
        {
            set { _tagstate = value; }
            get { return _tagstate; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        #endregion Model

    }
}
