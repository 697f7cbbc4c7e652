/*
 * Public tag page. With a numeric "i" it shows up to 100 products carrying that tag and puts the
 * tag name in the page title. Without one it shows every tag in random order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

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
            int tagID;
            // Show.Tags builds links of the form /tags.aspx?i=TagID that land here.
            if (int.TryParse(Request.QueryString["i"], out tagID))
            {
                Panel2.Visible = true;

                Belrolio.BLL.Product p = new BLL.Product();
                // The product list is limited to 100 entries.
                this.BasicList1.Products = p.GetModelBaseListByTagID(tagID, 100);

                Belrolio.BLL.Tag t = new BLL.Tag();

                //Page Title
                this.Page.Title = "“" + HttpUtility.HtmlEncode(t.GetModel(tagID).TagName) + "”的相关信息_" + this.Page.Title; 
         
            }
            else
            {
                // Panel1 holds the tag cloud and Panel2 the product list. Only the one that
                // applies is made visible.
                Panel1.Visible = true;

                Belrolio.BLL.Tag t = new BLL.Tag();

                // Random is set together with the full tag list (count 0, no filter or order).
                this.TagsList1.Random = true;
                this.TagsList1.Tags = t.GetList(0, "", "");
            }
        }
    }
}
