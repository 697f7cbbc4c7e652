/*
 * Renders one product's detail page, chosen by query value i. Page_Load loads the product into P
 * first. The markup reads P later through ImgStr, Tags and UserName, so P must not be left null.
 * When the product is not found, or has status -1 and the admin checks fail, P is replaced by a
 * new empty product, and its ProductID of 0 makes those properties return empty strings. Otherwise
 * the page fills the category link, three side lists and the tag cloud.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio
{
    public class Show : Belrolio.UI.BasePage
    {
        protected Belrolio.UserControl.BasicList BasicList4;
        protected Belrolio.ascx.TagsList TagsList1;
        protected Belrolio.UserControl.BasicList BasicList1;
        protected Belrolio.UserControl.BasicList BasicList2;
        protected Belrolio.UserControl.BasicList BasicList3;
        public string CategoryURL = "/";
        public string CategoryName = "源码详情";
        public Model.Product P;
        //图片
        public string ImgStr
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // A product that was not found or is hidden has ProductID 0 here, so no images are
                // rendered.
                if (P.ProductID!=0)
                {
                    string[] arrImgUrl = new string[0];
                    string[] arrImgDesc = new string[0];
                    // ImgURL and ImgDesc are parallel '|'-separated lists, so "a.jpg|b.jpg" with
                    // "front|back" yields two linked images. Empty entries, such as the one after
                    // a trailing '|', are skipped. Indexing arrImgDesc by i requires ImgDesc to
                    // have at least as many entries as ImgURL.
                    arrImgUrl = P.ImgURL.Split('|');
                    arrImgDesc = P.ImgDesc.Split('|');
                    for (int i = 0; i < arrImgUrl.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(arrImgUrl[i]))
                        {
                            sb.Append("<a href=\"");
                            sb.Append(HttpUtility.HtmlAttributeEncode(arrImgUrl[i]));
                            sb.Append("\" target=\"_blank\"><img src=\"");
                            sb.Append(HttpUtility.HtmlAttributeEncode(arrImgUrl[i]));
                            sb.Append("\" alt=\"");
                            sb.Append(HttpUtility.HtmlAttributeEncode(arrImgDesc[i]));
                            sb.Append("\"/></a>");
                        }
                    }
                }
                return sb.ToString();
            }
        }
        //标签
        public string Tags
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (P.ProductID != 0)
                {
                    string[] arrTagID = new string[0];
                    string[] arrTagName = new string[0];
                    // TagIDs and TagNames pair up the same way. Each non-empty id becomes a link
                    // to /tags.aspx, and every link, including the last, is followed by " , ".
                    arrTagID = P.TagIDs.Split('|');
                    arrTagName = P.TagNames.Split('|');
                    for (int i = 0; i < arrTagID.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(arrTagID[i]))
                        {
                            sb.Append("<a href=\"/tags.aspx?i=");
                            sb.Append(HttpUtility.HtmlAttributeEncode(arrTagID[i]));
                            sb.Append("\"  target=\"_blank\">");
                            sb.Append(HttpUtility.HtmlEncode(arrTagName[i]));
                            sb.Append("</a> , ");
                        }
                    }
                }
                return sb.ToString();
            }
        }
        //发表者
        public string UserName
        {
            get
            {
                string r = "";
                // A product without a user name gets no publisher link.
                if (!string.IsNullOrEmpty(P.UserName))
                {
                    r = "<a href=\"/UserShow.aspx?n=" + HttpUtility.HtmlAttributeEncode(P.UserName) + "\">" + HttpUtility.HtmlEncode(P.UserName) + "</a>";
                }
                return r;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            int ProductID = 0;
            int.TryParse(Request.QueryString["i"], out ProductID);
            BLL.Product bll = new BLL.Product();
            P = bll.GetModel(ProductID);
            // The empty model keeps the bound properties working, and a client alert is queued;
            // the category and list fields keep their defaults.
            if (P == null)
            {
                P = new Model.Product();
                ClientScript.RegisterStartupScript(this.GetType(),"productGone","alert('该商品已经不存在！')",true);
                return;
            }
            BLL.ProductCategory bllpc = new BLL.ProductCategory();
            Model.ProductCategory mpc = bllpc.GetModel(P.CategoryID);
            // A status -1 product is shown only when all four checks hold: the user is signed in,
            // the 12ymadmin cookie is present, it has a key value, and BLL.Admin().Exists finds
            // the trimmed user name.
            if (P.Status == -1 
                && ( !(User.Identity.IsAuthenticated && Context.Request.Cookies["12ymadmin"] != null && Context.Request.Cookies["12ymadmin"]["key"] != null && new BLL.Admin().Exists(User.Identity.Name.Trim())))
                )
            {
                P = new Model.Product();//审核中的商品不对外显示
                return;
            }
            // The six-item same-category list is filled only when the category exists.
            if (mpc != null)
            {
                CategoryURL = "/" + mpc.CategoryID.ToString() + "/";
                CategoryName = mpc.CategoryName;
                BasicList4.UpdateTimeShow = false;
                BasicList4.Products = bll.GetModelBaseList(6, "status>-1 and categoryid=" + P.CategoryID.ToString(), "updatetime desc,productid desc");
            }
            // The StartsWith check keeps the [求购:] prefix from being added twice.
            if (P.IsAsk&&!P.Title.StartsWith("[求购:]"))
            {
                P.Title = "[求购:]" + P.Title;
            }
            this.Title = P.Title + this.Title;
            // The side lists are the ten newest with status>-1, the ten newest with status>0, and
            // the ten status>-1 items with the highest PurchaseIntentNum.
            BasicList1.Products = bll.GetModelBaseList(10, "status>-1", "updatetime desc,productid desc");
            BasicList2.Products = bll.GetModelBaseList(10, "status>0", "updatetime desc,productid desc");
            BasicList3.Products = bll.GetModelBaseList(10, "status>-1", "PurchaseIntentNum desc,productid desc");
            BLL.Tags bllTags = new BLL.Tags();
            TagsList1.Tags =bllTags.GetModelList(12,"","");
        }
    }
}
