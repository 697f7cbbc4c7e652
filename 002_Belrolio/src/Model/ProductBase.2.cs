using System;
namespace Belrolio.Model
{
    public class ProductBase
    {
        private string title;
        /// <summary>
        /// 是否是求购
        /// </summary>
        public bool IsAsk
        {
            get { return isAsk; }
            set { isAsk = value; }
        }
        /// <summary>
        /// 是否免费
        /// </summary>
        public bool IsFree
        {
            get { return isFree; }
            set { isFree = value; }
        }
        public string TagNames
        {
            get { return tagNames; }
            set { tagNames = value; }
        }
        public string TagIDs
        {
            get { return tagIDs; }
            set { tagIDs = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public int Price
        {
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        /// <summary>
        /// 产品相关的页面，如果是外链就是外链来源地址，如果是内链表示相关的aspx页面
        /// </summary>
        public string PathURL
        {
            get { return pathURL; }
            set { pathURL = value; }
        }
        /// <summary>
        /// 图片相对路径地址，多图时以“|”分隔
        /// </summary>
        public string ImgURL
        {
            get { return imgURL; }
            set { imgURL = value; }
        }

        private int productID;
        private int price;
        private DateTime updateTime = DateTime.Now;
        private string pathURL;
        private string userName = "";
        private string imgURL;
        private string tagIDs;
        private string tagNames = "";
        private bool isAsk = false;
        private bool isFree;
    }
}
