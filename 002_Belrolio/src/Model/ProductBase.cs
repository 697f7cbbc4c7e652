/*
 * Holds the fields shared by every product view; BasicListView uses it directly and Product
 * extends it. Defaults differ by field: UserName and TagNames start empty, while Title, ImgURL,
 * PathURL and TagIDs start null.
 */
using System;

namespace Belrolio.Model
{
    public class ProductBase
    {
        public ProductBase()
        { }

        #region Model
        private string _title;
        /// <summary>
        /// Price holds a whole number with no fractional part, and nothing here stops it from being
        /// negative.
        /// </summary>
        private int _price;
        /// <summary>
        /// UpdateTime is taken at construction, so a new object reports the moment it was built
        /// rather than any stored time.
        /// </summary>
        private DateTime _updatetime = DateTime.Now;
        private int _productid = 0;
        private string _user_name = "";
        /// <summary>
        /// BasicListView splits ImgURL on '|' and shows a small copy of the first path, so this
        /// field holds one or more image paths joined by '|'.
        /// </summary>
        private string _imgurl;
        private string _tagnames = "";
        private string _pathurl;
        /// <summary>
        /// TagIDs matches the output of ProductTag.Add, which joins saved tag IDs with '|', for
        /// example 5|9.
        /// </summary>
        private string _tagids;
        //知道,或是售卖
        private bool _isAsk=false;
        private bool _free;

        /// <summary>
        /// 区分求购信息
        /// </summary>
        public bool IsAsk
        {
            set { _isAsk = value; }
            get { return _isAsk; }
        }
        /// <summary>
        /// 是否免费
        /// </summary>
        public bool IsFree
        {
            set { _free = value; }
            get { return _free; }
        }
        /// <summary>
        /// 标签名，逗号分隔
        /// </summary>
        public string TagNames
        {
            set { _tagnames = value; }
            get { return _tagnames; }
        }
        /// <summary>
        /// 标签ID，|分隔
        /// </summary>
        public string TagIDs
        {
            set { _tagids = value; }
            get { return _tagids; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public int Price
        {
            set { _price = value; }
            get { return _price; }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public int ProductID
        {
            set { _productid = value; }
            get { return _productid; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _user_name = value; }
            get { return _user_name; }
        }
        /// <summary>
        /// 静态页路径
        /// </summary>
        public string PathURL
        {
            set { _pathurl = value; }
            get { return _pathurl; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string ImgURL
        {
            set { _imgurl = value; }
            get { return _imgurl; }
        }


        #endregion Model

    }
}
