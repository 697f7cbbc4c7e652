/*
 * Extends ProductBase with the fields of one listed product: contact details, links, a display
 * window and counters. Its time fields are filled when the object is constructed. A Product built
 * for a new listing is therefore shown from that moment and stays open for ten years unless the
 * caller sets other times. Nothing here checks that BeginTime comes before EndTime.
 */
using System;

namespace Belrolio.Model
{
    /// <summary>
    /// Product:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public partial class Product : ProductBase
    {
        public Product()
        { }
        #region Model
        /// <summary>
        /// CategoryID starts at 0 until a caller assigns the product's category.
        /// </summary>
        private int _categoryid;
        /// <summary>
        /// These initializers run for each instance at construction. An object built at 09:15 gets
        /// AddTime and BeginTime of 09:15 on that day and an EndTime ten years later, and
        /// ProductBase sets UpdateTime at that same moment.
        /// </summary>
        private DateTime _addtime = DateTime.Now;
        private DateTime _begintime = DateTime.Now;
        private string _demourl;
        private string _description;
        /// <summary>
        /// DownURL starts as an empty string while the other string fields start null. Code reading
        /// it on a new object therefore gets an empty value rather than null.
        /// </summary>
        private string _downurl = "";
        private string _email;
        private DateTime _endtime = DateTime.Now.AddYears(10);
        /// <summary>
        /// Hits, PurchaseIntentNum, SellType and Status start at 0. No range is enforced here, so
        /// any int a caller assigns is kept.
        /// </summary>
        private int _hits;
        private string _imgdesc;
        /// <summary>
        /// IP is stored as given; nothing here checks its format or length.
        /// </summary>
        private string _ip;
        private bool _istop;
        private int _purchaseintentnum;
        private string _qq;
        private int _selltype;
        private int _status;
        private string _tel;

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// 开始展示时间
        /// </summary>
        public DateTime BeginTime
        {
            set { _begintime = value; }
            get { return _begintime; }
        }
        /// <summary>
        /// 分类ID
        /// </summary>
        public int CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }
        /// <summary>
        /// 演示地址
        /// </summary>
        public string DemoURL
        {
            set { _demourl = value; }
            get { return _demourl; }
        }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 商品下载地址
        /// </summary>
        public string DownURL
        {
            set { _downurl = value; }
            get { return _downurl; }
        }
        /// <summary>
        /// Email
        /// </summary>
        public string EMail
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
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
        /// 图片说明
        /// </summary>
        public string ImgDesc
        {
            set { _imgdesc = value; }
            get { return _imgdesc; }
        }
        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            set { _ip = value; }
            get { return _ip; }
        }
        /// <summary>
        /// 是否精华（置顶）
        /// </summary>
        public bool IsTop
        {
            set { _istop = value; }
            get { return _istop; }
        }
        /// <summary>
        /// 获取Purchase意向值
        /// </summary>
        public int PurchaseIntentNum
        {
            set { _purchaseintentnum = value; }
            get { return _purchaseintentnum; }
        }
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            set { _qq = value; }
            get { return _qq; }
        }
        /// <summary>
        /// 售卖类型
        /// </summary>
        public int SellType
        {
            set { _selltype = value; }
            get { return _selltype; }
        }
        /// <summary>
        /// 商品状态
        /// </summary>
        public int Status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        #endregion Model

    }
}
