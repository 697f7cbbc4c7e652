using System;
namespace Belrolio.Model
{
    /// <summary>
    ///系统Product实体类
    /// </summary>
    [Serializable]
    public class Product : ProductBase
    {

        #region Model
        private int _categoryid;
        private DateTime _addtime = DateTime.Now;
        private DateTime _begintime = DateTime.Now;
        private string _demourl;
        private string _description;
        private string _downurl = "";
        private string _email;
        private DateTime _endtime = DateTime.Now.AddYears(10);
        private int _hits;
        private string _imgdesc;
        private string _ip;
        private bool _istop;
        private int _purchaseintentnum;
        private string _qq;
        private int _selltype;
        private int _status;
        private string _tel;
        /// <summary>
        /// 分类ID
        /// </summary>
        public int CategoryID
        {
            set { _categoryid = value; }
            get { return _categoryid; }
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
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            set { _begintime = value; }
            get { return _begintime; }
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
        /// 描述
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownURL
        {
            set { _downurl = value; }
            get { return _downurl; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string EMail
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 结束时间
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
        /// 图片描述
        /// </summary>
        public string ImgDesc
        {
            set { _imgdesc = value; }
            get { return _imgdesc; }
        }
        /// <summary>
        /// 产品添加时IP
        /// </summary>
        public string IP
        {
            set { _ip = value; }
            get { return _ip; }
        }
        /// <summary>
        /// 是否推荐产品(是/否)
        /// </summary>
        public bool IsTop
        {
            set { _istop = value; }
            get { return _istop; }
        }
        /// <summary>
        /// 求购意向数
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
        /// 销售类型{0:其他1:供应2:求购3:奖励
        /// }
        /// </summary>
        public int SellType
        {
            set { _selltype = value; }
            get { return _selltype; }
        }
        /// <summary>
        /// 产品状态{0:取消1:审核2:不通过3：通过4：首页5撤销
        ///} 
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
