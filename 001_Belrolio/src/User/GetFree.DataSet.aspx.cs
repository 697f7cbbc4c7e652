/*
 * Lets a signed-in user exchange coins for free products. When the query string is a bare number
 * such as ?42, the page shows a confirmation panel for product 42 at ten coins per unit of Price;
 * any other query string lists free products twenty per page. The download button's postback
 * reloads the product from the same query string, deducts the fee, records a Free row and reveals
 * the download URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio.User
{
    public class GetFree : UserBasePage
    {
        public string PageStr = "";
        public int Balance = 0;
        private Users bllU = new Users();

        protected Panel pnlList;
        protected Repeater Repeater1;
        protected Label lblBalance;
        protected Panel pnlSure;
        protected HyperLink hlTitle;
        protected Label lblPrice;
        protected Label lblBalance2;
        protected Button btnDown;
        protected HyperLink hlDownURL;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // The balance is read from GetModelByCache on the first request only and is shown
                // on both panels.
                Balance = bllU.GetModelByCache(this.UserID, false).Balance;
                lblBalance.Text = Balance.ToString();
                lblBalance2.Text = Balance.ToString();

                Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
                int pid;
                // Request.QueryString.ToString() is the whole query string, so only a bare number
                // such as "42" parses; "p=2" falls through to the list.
                if (int.TryParse(Request.QueryString.ToString(), out pid))
                {
                    pnlList.Visible = false;
                    pnlSure.Visible = true;
                    Belrolio.Model.Product model = bll.GetModel(pid);
                    // The fee is Price times 10, so a Price of 5 costs 50 coins.
                    lblPrice.Text = (model.Price * 10).ToString();
                    hlTitle.Text = model.Title;
                    hlTitle.Target = "_blank";
                    hlTitle.NavigateUrl = Belrolio.BLL.Product.GetPath(pid);
                    // A balance below the fee disables the button, for example a balance of 40
                    // against a fee of 50.
                    if (Balance < model.Price * 10)
                    {
                        btnDown.Text = "您的金币数量不足，不能兑换！您可以推广源码，获取积分";
                        btnDown.Enabled = false;
                    }
                }
                else
                {
                    int p;
                    int.TryParse(Request.QueryString["p"], out p);
                    if (p == 0)
                    {
                        p = 1;
                    }
                    int size = 20;
                    Repeater1.DataSource = bll.GetList(size, p, "isfree=True");
                    PageStr = Tools.PageStr(size, p, bll.GetCount("isfree=True"), "/user/GetFree.aspx?");
                    Repeater1.DataBind();
                }
            }
        }

        protected void btnDown_Click(object sender, EventArgs e)
        {
            int pid;
            // The postback keeps the confirmation page's URL, so the product ID is read again from
            // the raw query string.
            int.TryParse(Request.QueryString.ToString(), out pid);
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            Belrolio.Model.Product model = bll.GetModel(pid);
            if (model != null)
            {
                hlDownURL.Text = "下载地址：" + model.DownURL;
                hlDownURL.NavigateUrl = model.DownURL;
            }
            else
            {
                return;
            }

            // The negative fee passed to SetBalance lowers the balance. The Free row records the
            // payer, the IP, the amount and the product.
            int intFee = model.Price * 10;
            bllU.SetBalance(this.UserID, -intFee);
            Belrolio.BLL.Free bllF = new Belrolio.BLL.Free();
            Belrolio.Model.Free modelF = new Belrolio.Model.Free();
            modelF.UserID = this.UserID;
            modelF.ID = bllF.GetNewID();
            modelF.IP = Tools.GetIP();
            modelF.ToTalFee = intFee;
            modelF.PID = pid;
            bllF.Add(modelF);
            btnDown.Visible = false;
        }
    }
}
