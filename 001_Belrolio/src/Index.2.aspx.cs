namespace Belrolio {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Model;
    
    public class Index : Belrolio.UI.BasePage {
        protected Repeater rpAnnounce;
        protected Belrolio.UserControl.BasicList BasicList4;
        protected Belrolio.ascx.TagsList TagsList1;
        protected Belrolio.UserControl.BasicList BasicList3;
        protected Belrolio.UserControl.BasicList BasicList1;
        protected Belrolio.UserControl.BasicList BasicList2;
        protected Repeater RpLink;

        protected void Page_Load(object sender, EventArgs e) {
            //推荐产品
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            BasicList1.TitleSize = 12;
            BasicList1.Products = bll.GetModelBaseList(21, "status>-1", "PurchaseIntentNum desc,productid");

            BasicList2.PriceShow = true;
            BasicList2.TitleSize = 25;
            BasicList2.Products = bll.GetModelBaseList(20, "status>-1", "UpdateTime desc ,productid");
            BasicList3.TitleSize = 12;
            BasicList3.Products = bll.GetModelBaseList(10, "status>0", "UpdateTime desc ,productid");
            BasicList4.TitleSize = 25;
            BasicList4.ViewName = "ImgListView.ascx";
            BasicList4.Products = bll.GetModelBaseList(4,"status>1", "UpdateTime desc,productid");
            Belrolio.BLL.Tags tag = new Belrolio.BLL.Tags();
            TagsList1.Tags = tag.GetModelList(12, "", "");
            Belrolio.BLL.Announce an = new Belrolio.BLL.Announce();
            rpAnnounce.DataSource = an.GetAllList();
            rpAnnounce.DataBind();
           //友情链接
           Belrolio.BLL.FriendSite fs = new  Belrolio.BLL.FriendSite();
           System.Data.DataTable dt=fs.GetAllList().Tables[0];
           dt.Rows.InsertAt(dt.NewRow(),0);
           dt.Rows[0]["SiteUrl"] = "http://www.sample-market.example";
           dt.Rows[0]["SiteName"] = "示例站点";
           RpLink.DataSource = dt;
           RpLink.DataBind();
        }
    }
}
