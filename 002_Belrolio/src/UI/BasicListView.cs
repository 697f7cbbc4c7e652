/*
 * Renders one product row in a list, exposing the product's fields as display strings for markup.
 * Title adds a request prefix for IsAsk products and is cut to TitleSize when that is above 0.
 * ImgURL turns the first stored image into its small s_ version, or a placeholder when there is
 * none.
 */
using System;
using System.Web;
using Belrolio.Model;
using Belrolio.BLL;
using Belrolio.Common;
namespace Belrolio.UI
{
    /// <summary>
    /// 基本商品列表,用来显示知道列表的数据
    /// </summary>
    public class BasicListView:System.Web.UI.UserControl
    {
        private Belrolio.Model.ProductBase product=new ProductBase();
        public ProductBase Product
        {
            set { this.product = value; }
            get { return this.product;}
        }
       
        /// <summary>
        /// 价格
        /// </summary>
        public bool PriceShow = false;

        /// <summary>
        /// 日期
        /// </summary>
        public bool UpdateTimeShow = true;

       
        public bool IsAsk{
            get { return this.product.IsAsk; }
        }
        public DateTime UpdateTime { get {return this.product.UpdateTime;}}
        public string Price {  get {return this.product.Price.ToString();} }
        public string PathURL { get { return this.product.PathURL; } }
        /// <summary>
        /// 标题长度
        /// </summary>
        public int TitleSize = 0;
        public string Title { 
            get {
                // The StartsWith check keeps the prefix from stacking, since this getter writes
                // the prefix into the product's Title on the first read.
                if(IsAsk && !product.Title.StartsWith("[求购:]"))
                {
                    product.Title = "[求购:]" + product.Title;
                }
                return TitleSize == 0 ? Product.Title : StringOperate.CutString(Product.Title, TitleSize, "..."); 
            } 
        }

        public string ImgURL
        {
            get {
                string img = "";
                string[] imgs = new string[] { };
                imgs = product.ImgURL.Split('|');
                if (imgs.Length > 0 && !string.IsNullOrEmpty(imgs[0]))
                    img = imgs[0];
                if (string.IsNullOrEmpty(img))
                {
                    // An empty first entry, as an empty ImgURL produces, falls back to the
                    // placeholder image.
                    img = "/images/nopic.gif";
                }
                else
                {
                    // The s_ prefix goes in front of the file name after the last slash, so
                    // /up/a.jpg|/up/b.jpg gives /up/s_a.jpg.
                    int last = img.LastIndexOf("/");
                    string first = img.Substring(0, last);
                    first = first + "/s_";
                    img = first + img.Substring(last + 1);
                }
                return img;
            }
        }

    }

}
