/*
 * Public product list, ten per page, optionally limited to one category. Page_Load reads the
 * category from i and the page from p, and sets the heading and link for the category. It fills
 * three side lists and the tag list. It then loads the main list and the pager from the same where
 * clause, so the count matches the rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Common;

namespace Belrolio
{
    public class List : Belrolio.UI.BasePage
    {
        protected Belrolio.UserControl.List List1;
        protected Belrolio.ascx.TagsList TagsList1;
        protected Belrolio.UserControl.BasicList BasicList1;
        protected Belrolio.UserControl.BasicList BasicList2;
        protected Belrolio.UserControl.BasicList BasicList3;
        public string CategoryURL = "/List.aspx";
        public string CategoryName = "源码列表";
        public string PageStr = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            int ClassID = 0;
            // A missing or non-numeric i leaves ClassID at 0, which means all categories.
            int.TryParse(Request.QueryString["i"], out ClassID);
            int pageIndex = 0;
            bool isInt = int.TryParse(Request.QueryString["p"], out pageIndex);
            // A missing or non-numeric p falls back to page 1. p=0 parses and stays 0 until the
            // GetList call below.
            if (isInt == false)
            {
                pageIndex = 1;
            }
            
            if (ClassID != 0)
            {
                BLL.ProductCategory bll = new BLL.ProductCategory();
                Model.ProductCategory model = bll.GetModel(ClassID);
                // The category link is set even when no category record is found, for example
                // '/5/' for i=5; only the name and title need the record.
                CategoryURL = "/" + ClassID.ToString() + "/";
                if (model != null)
                {
                    CategoryName = model.CategoryName;
                    this.Title = CategoryName + this.Title;
                }
            }
            Product bllProduct = new Product();
            // Side lists show the ten most recently updated products with status above -1, the
            // same for status above 0, and the ten with the highest PurchaseIntentNum. In each,
            // productid breaks ties.
            BasicList1.Products = bllProduct.GetModelBaseList(10, "status>-1", "updatetime desc,productid desc");
            BasicList2.Products = bllProduct.GetModelBaseList(10, "status>0", "updatetime desc,productid desc");
            BasicList3.Products = bllProduct.GetModelBaseList(10, "status>-1", "PurchaseIntentNum desc,productid desc");
            BLL.Tags bllTags = new BLL.Tags();
            TagsList1.Tags = bllTags.GetModelList(12, "", "");
            // Status above -1 is the base filter; a category adds ' and CategoryID=5' for i=5.
            string strwhere = "status>-1 ";
            if(ClassID!=0)
            strwhere += " and CategoryID=" + ClassID.ToString();

            List1.CssText = "l_list";
            List1.AlternateCssText = "l_list bg_color";
            List1.DescriptionSize = 150;
            // Page 0 is treated as page 1 for the rows, though the pager receives the raw value.
            List1.Products = bllProduct.GetList(10, (pageIndex == 0 ? 1 : pageIndex),strwhere);
            PageStr = Tools.PageStr(10,pageIndex, bllProduct.GetCount(strwhere), "/List.aspx?i=" + ClassID.ToString(),"/" + ClassID.ToString() + "/");
        }
    }
}
