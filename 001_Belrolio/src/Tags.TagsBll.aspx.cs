/*
 * Shows the products for one tag when query value i parses as an integer, and otherwise every tag
 * in random order. Each request switches on only Panel2 or only Panel1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;

namespace Belrolio
{
    public class Tags : Belrolio.UI.BasePage
    {
        protected Panel Panel1;
        protected Belrolio.ascx.TagsList TagsList1;
        protected Panel Panel2;
        protected Belrolio.UserControl.BasicList BasicList1;
        protected void Page_Load(object sender, EventArgs e)
        {
            int TagID=0;
            if (int.TryParse(Request.QueryString["i"], out TagID))
            {
                Panel2.Visible = true;
                Product bll = new Product();
                // At most 100 products are listed for the tag.
                BasicList1.Products = bll.GetModelBaseListByTagID(TagID,100);

                BLL.Tags bllTags = new BLL.Tags();
                // The tag name is HTML-encoded before it is put into the title.
                this.Page.Title ="“"+ HttpUtility.HtmlEncode(bllTags.GetModel(TagID).TagName) + "”的相关信息_" + this.Page.Title;

            }
            else
            {
                Panel1.Visible = true;
                BLL.Tags bll = new BLL.Tags();
                TagsList1.Random = true;
                TagsList1.Tags = bll.GetModelList(0, "", "");
            }
        }
    }
}
