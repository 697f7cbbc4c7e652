/*
 * Web user control code that exposes one Product model as display-ready properties for its markup.
 * Title and Description can be cut to a set length, ImgURL picks the first image and points it at
 * its small version, and Tags builds encoded tag links. Assign Product and the size fields before
 * the properties are read.
 */
using System;
using System.Text;

namespace Belrolio.UI
{
    public partial class ListView : System.Web.UI.UserControl
    {
        private Belrolio.Model.Product product = new Belrolio.Model.Product();
        public Belrolio.Model.Product Product { get { return product; } set { product = value; } }
        public bool IsAsk { get { return product.IsAsk; } }
        public string Price { get { return product.Price.ToString(); } }
        public string PathURL { get { return product.PathURL; } }
        public string Title
        {
            get
            {
                // Reading Title adds the prefix to the model's own title when IsAsk is set; the
                // StartsWith check stops later reads from adding it again.
                if (IsAsk && !product.Title.StartsWith("[求购:]"))
                {
                    Product.Title = "[求购:]" + Product.Title;
                }
                // A size of 0 returns the full text; any other value cuts it through CutString
                // with "..." as the ending.
                return TitleSize == 0 ? Product.Title : Common.StringOperate.CutString(Product.Title, TitleSize, "...");
            }
        }
        /// <summary>
        /// HTML is removed with delHtml before cutting, so the size applies to the plain text.
        /// </summary>
        public string Description { get { string des = Common.StringOperate.delHtml(Product.Description); return DescriptionSize == 0 ? des : Common.StringOperate.CutString(des, DescriptionSize, "..."); } }
        public int DescriptionSize = 0;
        public int TitleSize = 0;
        public string CssText;

        public string ImgURL { get {string p = "";
                string[] parr = new string[] { };
                // ImgURL holds image paths separated by |, and only the first one is shown; an
                // empty first entry falls back to the no-picture image.
                parr = product.ImgURL.Split('|');
                if (parr.Length > 0 && !string.IsNullOrEmpty(parr[0])) p = parr[0];
            if (string.IsNullOrEmpty(p)) p = "/images/nopic.gif"; else
            {
                //加小图
                int index = p.LastIndexOf("/");
                // The small picture sits beside the original with s_ before the file name:
                // "/up/2/a.jpg" becomes "/up/2/s_a.jpg".
                string front = p.Substring(0, index);
                front += "/s_";
                p = front + p.Substring(index + 1);

            }
            return p;
        }}
        public string Tags {
            get { StringBuilder sb = new StringBuilder();
                string[] arr = new string[] { }; string[] namearr = new string[] { };
                arr = product.TagIDs.Split('|');
                namearr = product.TagNames.Split('|');
                // IDs and names are paired by index, so TagIDs and TagNames must list tags in the
                // same order; every link, including the last, ends with ", ".
                for (int i = 0; i < arr.Length; i++)
                {
                    sb.Append("<a href=\"/tags.aspx?i=");
                    // Encoding the ID and the name keeps stored text from being rendered as markup
                    // inside the link.
                    sb.Append(System.Web.HttpUtility.HtmlAttributeEncode(arr[i]));
                    sb.Append("\">");
                    sb.Append(System.Web.HttpUtility.HtmlEncode(namearr[i])); sb.Append("</a> , ");
                }
                return sb.ToString();
            }
        }

    }
}
