/*
 * Carries one friend-site link record as settable properties with no validation. The defaults
 * below decide what a freshly built object reports before any column is copied in.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// 实体类FriendSite 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public partial class FriendSite
    {
        public FriendSite()
        { }
        #region Model
        /// <summary>
        /// SiteID starts at 0, so an object that was never loaded or assigned reads as ID 0.
        /// </summary>
        private int _siteid = 0;
        private string _sitename;
        private string _siteurl;
        /// <summary>
        /// AddTime and EndTime have no initializer, so they start at DateTime.MinValue until set.
        /// </summary>
        private DateTime _addtime;
        private string _siteintro;
        private string _logourl;
        /// <summary>
        /// OrderID is nullable but starts at 0, so it is null only when a caller assigns null
        /// explicitly.
        /// </summary>
        private int? _orderid = 0;
        /// <summary>
        /// Passed starts true, so a new record counts as approved unless it is set to false.
        /// </summary>
        private bool _passed = true;
        /// <summary>
        /// Hits and LinkType start at 0. Nothing here limits LinkType to any set of values.
        /// </summary>
        private int _hits = 0;
        private int _linktype = 0;
        private DateTime _endtime;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int SiteID
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
        /// <summary>
        /// 站点名称
        /// </summary>
        public string SiteName
        {
            set { _sitename = value; }
            get { return _sitename; }
        }
        /// <summary>
        /// 站点链接
        /// </summary>
        public string SiteUrl
        {
            set { _siteurl = value; }
            get { return _siteurl; }
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// 站点简介
        /// </summary>
        public string SiteIntro
        {
            set { _siteintro = value; }
            get { return _siteintro; }
        }
        /// <summary>
        /// 站点LOGO地址
        /// </summary>
        public string LogoUrl
        {
            set { _logourl = value; }
            get { return _logourl; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int? OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        public bool Passed
        {
            set { _passed = value; }
            get { return _passed; }
        }
        /// <summary>
        /// 点击数
        /// </summary>
        public int Hits
        {
            set { _hits = value; }
            get { return _hits; }
        }
        /// <summary>
        /// 链接类型
        /// </summary>
        public int LinkType
        {
            set { _linktype = value; }
            get { return _linktype; }
        }
        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        #endregion Model

    }
}
