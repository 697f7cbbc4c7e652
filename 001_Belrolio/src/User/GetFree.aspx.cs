/*
 * Lets a signed-in user spend coins on products marked free for exchange. Without a numeric query
 * string it lists those products 20 per page. With one, such as GetFree.aspx?42, it shows a
 * confirmation panel for that product at ten times its Price, and disables the button when the
 * balance is short or the product can't be exchanged. Clicking the button shows the download link,
 * deducts the fee through SetBalance and records the exchange as a Model.Free entry.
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
using Belrolio.UI;
using Belrolio.Config;


namespace Belrolio.User
{
    public class GetFree : UserBasePage
    {
        protected Panel pnlList;
        protected Repeater Repeater1;
        protected Label lblBalance;
        protected Panel pnlSure;
        protected HyperLink hlTitle;
        protected Label lblPrice;
        protected Label lblBalance2;
        protected Button btnDown;
        protected HyperLink hlDownURL;

        public string PageStr= "";
        public int Balance =0;
        private BLL.User bllU = new BLL.User();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The balance is loaded only on the first request and shown in both the list label
                // and the confirmation label.
                Model.User user = bllU.GetModelByCache(UserID,true);
                Balance = user.Balance;
                lblBalance.Text = Balance.ToString();
                lblBalance2.Text = Balance.ToString();

                BLL.Product bll = new BLL.Product();
                int productID;
                // The whole query string must be a number: GetFree.aspx?42 opens the confirmation,
                // while GetFree.aspx?p=2 falls through to the list.
                if (int.TryParse(Request.QueryString.ToString(), out productID))
                {
                    pnlList.Visible = false;
                    pnlSure.Visible = true;
                    //显示支付金额
                    Model.Product model = bll.GetModel(productID);
                    // The cost is Price times 10 coins. A price of 5 costs 50, and a balance of 30
                    // then disables the button.
                    lblPrice.Text = (model.Price * 10).ToString();
                    hlTitle.Text = model.Title;
                    hlTitle.Target = "_blank";
                    hlTitle.NavigateUrl = BLL.Product.GetPath(productID);
                    //判断是否满足下载条件
                    if (Balance < model.Price * 10)
                    {//余额不足，显示提示信息
                        // The balance check runs first, so a short balance hides the
                        // not-exchangeable message.
                        btnDown.Text = "您的金币数量不足，不能兑换！您可以推广源码，获取积分";
                        btnDown.Enabled = false;
                    }
                    else if (!model.IsFree)
                    {//该商品不能提供兑换
                        btnDown.Text = "该商品不支持用积分兑换，请您直接联系卖主购买！";
                        btnDown.Enabled = false;
                    }
                }
                else
                {
                    #region 绑定可以兑换的商品
                    int page;
                    int.TryParse(Request.QueryString["p"], out page);
                    // TryParse leaves 0 when p is missing, and 0 maps to the first page.
                    if (page == 0)
                    {
                        page = 1;
                    }
                    int pageSize = 20;
                    System.Data.Common.DbDataReader dbr = bll.GetList(pageSize, page, "productid,title,price,username,updatetime",
                        "isfree=True", "");
                    Repeater1.DataSource = dbr;
                    Repeater1.DataBind();
                    dbr.Close();

                    // The count uses the same isfree filter, so the pager matches the listed rows.
                    PageStr = Tools.PageStr(pageSize, page, bll.GetCount("isfree=True"), "/user/GetFree.aspx?");
                    #endregion
                }
            }
        }

        protected void btnDown_Click(object sender, EventArgs e)
        {
            int productID;
            // The product ID is parsed again from the query string, because a postback handler
            // keeps nothing from Page_Load.
            int.TryParse(Request.QueryString.ToString(), out productID); ;
            BLL.Product bll = new BLL.Product();
            Model.Product pmodel = bll.GetModel(productID);
            if (pmodel.ProductID != 0)
            {
                hlDownURL.Text = "下载地址：" + pmodel.DownURL;
                hlDownURL.NavigateUrl = pmodel.DownURL;
            }
            //扣款
            int fee = pmodel.Price*10;
            // The fee is passed as a negative change: a price of 5 passes -50.
            bllU.SetBalance(UserID, -fee);
            //记录此记录
            BLL.Free bllF = new BLL.Free();
            // The record stores the user, a new record ID, the client IP, the fee and the product.
            Model.Free mF = new Model.Free();
            mF.UserID = UserID;
            mF.ID = bllF.GetNewID();
            mF.IP = Tools.GetIP();
            mF.ToTalFee = fee;
            mF.PID = productID;
            bllF.Add(mF);
 
            btnDown.Visible = false;
        }
    }
}
