/*
 * Wraps one product for a list-view user control and exposes its fields in display form. Title
 * adds an ask prefix and can shorten the text, and ImgURL turns the first stored image into a
 * thumbnail path. TitleSize is read by Title, while PriceShow and UpdateTimeShow are plain public
 * switches.
 */
using System;
using Belrolio.Model;
using Belrolio.Common;
namespace Belrolio.UI
{
    /// <summary>
    /// 产品折叠视图类，自动设置产品显示属性
    /// </summary>
    public class BasicListView : System.Web.UI.UserControl
    {
        /// <summary>
        /// 显示的产品
        /// </summary>
        public ProductBase Product
        {
            get { return _prd; }
            set { this._prd = value; }
        }
        /// <summary>
        /// 是否求购
        /// </summary>
        public bool IsAsk
        {
            get { return _prd.IsAsk; }

        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _prd.UpdateTime; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public string Price
        {
            get { return _prd.Price.ToString(); }
        }
        /// <summary>
        /// 路径地址
        /// </summary>
        public string PathURL
        {
            get { return _prd.PathURL; }
        }
        /// <summary>
        /// 产品标题
        /// </summary>
        public string Title
        {
            get
            {
                // This changes the stored product's own title, and the StartsWith check stops
                // repeated reads from adding the prefix twice.
                if (IsAsk && !_prd.Title.StartsWith("[求购:]")) _prd.Title = "[求购:]" + _prd.Title;
                // When TitleSize is 0 the whole title is returned, otherwise CutString shortens it
                // to TitleSize with "...".
                return TitleSize == 0 ? Product.Title : Common.StringOperate.CutString(Product.Title, TitleSize, "...");
            }
        }
        public string ImgURL
        {
            get
            {
                string url = "";
                string[] imgs = new string[] { };
                // ImgURL holds '|'-separated paths and only the first is used, so
                // "/up/a.jpg|/up/b.jpg" yields "/up/a.jpg".
                imgs = _prd.ImgURL.Split('|');
                if (imgs.Length > 0 && !string.IsNullOrEmpty(imgs[0])) url = imgs[0];
                if (string.IsNullOrEmpty(url)) url = "/images/nopic.gif";
                else
                {
                    // Inserts "s_" before the file name after the last '/', so "/up/a.jpg" becomes
                    // "/up/s_a.jpg".
                    int i = url.LastIndexOf("/");
                    string temp = url.Substring(0, i);
                    temp += "/s_";
                    url = temp + url.Substring(i + 1);
                }
                return url;
            }
        }
        /// <summary>
        /// Defaults to a new ProductBase, so _prd is non-null until Product is set to null.
        /// </summary>
        private ProductBase _prd = new ProductBase();
        /// <summary>
        /// 是否显示价格
        /// </summary>
        public bool PriceShow = false;
        /// <summary>
        /// 是否显示更新时间
        /// </summary>
        public bool UpdateTimeShow = true;
        /// <summary>
        /// 显示标题长度,0为全部显示
        /// </summary>
        public int TitleSize = 0;
    }
}
