/*
 * Builds the home page from four product lists, a tag list, announcements and friend links, then
 * sets the page title. Each BasicList gets its products from Product.GetModelBaseList with a
 * count, a status filter and an ORDER BY string in which productid breaks ties after the main sort
 * key.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Common;
using Belrolio.BLL;
using Belrolio.UserControl;
using Belrolio.ascx;
using Belrolio.Config;

namespace Belrolio
{
    public partial class Index : Belrolio.UI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            
            Product p = new Product();
            BasicList1.TitleSize = 12;
            BasicList1.Products = p.GetModelBaseList(21, "status>-1", "PurchaseIntentNum desc,productid");

            BasicList2.PriceShow = true;
            BasicList2.TitleSize = 25;
            BasicList2.Products = p.GetModelBaseList(20, "status>-1", "UpdateTime desc ,productid");

            BasicList3.TitleSize = 12;
            // Status thresholds narrow from >-1 to >0 to >1 across the lists; the last one renders
            // through ImgListView.ascx.
            BasicList3.Products = p.GetModelBaseList(10, "status>0", "UpdateTime desc ,productid");

            BasicList4.TitleSize = 25;
            BasicList4.ViewName = "ImgListView.ascx";
            BasicList4.Products = p.GetModelBaseList(4, "status>1", "UpdateTime desc,productid");

            Tag t = new Tag();
            TagsList1.Tags = t.GetList(12, "", "");

            Announce a = new Announce();
            rpAnnounce.DataSource = a.GetAllList();
            rpAnnounce.DataBind();

            FriendSite fs = new FriendSite();
            List<Belrolio.Model.FriendSite> liLink = fs.GetAllList();

            Belrolio.Model.FriendSite site = new Belrolio.Model.FriendSite();
            site.SiteName = "12ym源码交易网";
            site.SiteUrl = "http://www.syteria.com";

            // A fixed entry is placed at index 0, ahead of every stored friend site.
            liLink.Insert(0, site);

            RpLink.DataSource = liLink;
            RpLink.DataBind();

            // Joins site title, "_", site name and any title already set from markup, followed by
            // a fixed suffix.
            Title = this.Config.SiteTitle + "_" + this.Config.SiteName + Title + " - Powered by SYTERIA";

        }
    }
}
