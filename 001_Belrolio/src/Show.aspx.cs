/*
 * Product detail page. Page_Load loads the product named by "i" and turns away missing products.
 * It also turns away pending products (Status -1) unless the viewer is a signed-in admin carrying
 * the admin cookie. It then fills the category link, the related product lists and the tag cloud.
 * ImgStr, Tags and UserName build encoded HTML from P for the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio
{
    public class Show : Belrolio.UI.BasePage
    {
        /// <summary>
        /// Set by Page_Load. It is replaced by an empty model when the product must not be shown,
        /// so the properties below then render nothing.
        /// </summary>
        public Belrolio.Model.Product P;

        protected Belrolio.UserControl.BasicList BasicList4;
        protected Belrolio.ascx.TagsList TagsList1;
        protected Belrolio.UserControl.BasicList BasicList1;
        protected Belrolio.UserControl.BasicList BasicList2;
        protected Belrolio.UserControl.BasicList BasicList3;

        public string ImgStr
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // A ProductID of 0 means no product, and the property yields an empty string.
                if (P.ProductID != 0)
                {
                    string[] img = new string[0];
                    string[] imgCaption = new string[0];
                    // ImgURL and ImgDesc are parallel '|' lists matched by index. For example,
                    // "a.jpg||b.jpg" with "x|y" gives two links: a.jpg with alt "x", and b.jpg
                    // with alt "" because the caption list has no third entry.
                    img = P.ImgURL.Split('|');
                    imgCaption = P.ImgDesc.Split('|');
                    for (int i = 0; i < img.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(img[i]))
                        {
                            sb.Append("<a href=\"");
                            sb.Append(HttpUtility.HtmlAttributeEncode(img[i]));
                            sb.Append("\" target=\"_blank\"><img src=\"");
                            sb.Append(HttpUtility.HtmlAttributeEncode(img[i]));
                            sb.Append("\" alt=\"");
                            sb.Append(i < imgCaption.Length ? HttpUtility.HtmlAttributeEncode(imgCaption[i]) : "");
                            sb.Append("\"/></a>");
                        }
                    }
                   
                }
                return sb.ToString();
            }
        }
        public string Tags
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (P.ProductID != 0)
                {
                    string[] id = new string[0];
                    string[] name = new string[0];
                    // TagIDs and TagNames are parallel lists. Empty IDs are skipped, and each
                    // remaining tag links to /tags.aspx?i=ID, which the Tags page reads.
                    id = P.TagIDs.Split('|');
                    name = P.TagNames.Split('|');
                    for (int i = 0; i < id.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(id[i]))
                        {
                            
                            sb.Append("<a href=\"/tags.aspx?i=");
                            sb.Append(HttpUtility.HtmlAttributeEncode(id[i]));
                            sb.Append("\"  target=\"_blank\">");
                            sb.Append(i < name.Length ? HttpUtility.HtmlEncode(name[i]) : "");
                            sb.Append("</a> ");
                        }
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// These defaults stay when the product's category is not found.
        /// </summary>
        public string CategoryURL = "/";
        public string CategoryName="源码详情";
        public string UserName
        {
            get
            {
                string str = "";
                if (!string.IsNullOrEmpty(P.UserName))
                {
                    str = "<a href=\"/UserShow.aspx?n=" + HttpUtility.HtmlAttributeEncode(P.UserName) + "\">" + HttpUtility.HtmlEncode(P.UserName) + "</a>";
                }
                return str;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            int id;
            // A missing or non-numeric "i" leaves id at 0.
            int.TryParse(Request.QueryString["i"], out id);
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            P = bll.GetModel(id);

            // ProductID 0 is treated as not found. The script alerts and navigates to the site
            // root.
            if (P.ProductID == 0)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "productGone", "alert('该商品已经不存在！');document.location='/'", true);
                return;
            }
            Belrolio.BLL.ProductCategory bllCategory = new Belrolio.BLL.ProductCategory();
            Belrolio.Model.ProductCategory c = bllCategory.GetModel(P.CategoryID);
            // A product is shown when it is not pending. A pending one is shown only to an
            // authenticated user who has the admin cookie with a "key" value and whose name exists
            // in Admin. The empty branch simply continues.
            if (P.Status != -1 || ((this.User.Identity.IsAuthenticated && (Request.Cookies["12ymadmin"] != null) && (Request.Cookies["12ymadmin"]["key"] != null) && new Belrolio.BLL.Admin().Exists(User.Identity.Name.Trim()))))
            {
            }
            else
            {
                P = new Belrolio.Model.Product();//审核中的商品不对外显示
                ClientScript.RegisterStartupScript(this.GetType(), "productGone", "alert('该商品已经不存在！');document.location='/'", true);
                return;
            }

            // When the category is found, up to six non-pending products from the same category
            // are shown, newest first.
            if (c.CategoryID != 0)
            {
                CategoryURL = "/" + c.CategoryID + "/";
                CategoryName = c.CategoryName;
                this.BasicList4.UpdateTimeShow = false;
                this.BasicList4.Products = bll.GetModelBaseList(6, "status>-1 and categoryid=" + P.CategoryID, "updatetime desc,productid desc");
            }


            // Wanted listings get the prefix once. The StartsWith check stops it being added again
            // if the stored title already has it.
            if (P.IsAsk == true && !P.Title.StartsWith("[求购:]"))
            {
                P.Title = "[求购:]" + P.Title;
            }
            // The product title is placed in front of the page's existing title.
            this.Title = P.Title + this.Title;

            // Three side lists: the latest non-pending products, the latest with status above 0,
            // and the non-pending products with the most purchase intents (counted by md5_pay).
            this.BasicList1.Products = bll.GetModelBaseList(10, "status>-1", "updatetime desc,productid desc");
            this.BasicList2.Products = bll.GetModelBaseList(10, "status>0", "updatetime desc,productid desc");
            this.BasicList3.Products = bll.GetModelBaseList(10, "status>-1", "PurchaseIntentNum desc,productid desc");

            Belrolio.BLL.Tag t = new BLL.Tag();
            // The tag cloud receives twelve tags.
            this.TagsList1.Tags = t.GetList(12, "", "");
        }
    }
}
