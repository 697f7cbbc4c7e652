/*
 * Starts payment for a product whose ID is the whole query string, as in "md5_pay.aspx?42".
 * Page_Load shows the title, the price and a delivery note in labels. btPay_Click takes the name
 * and price back from those labels and reserves an order ID. It asks Md5Pay for a payment URL and
 * shows the error text on failure. On success it saves an Order, increments the product's
 * PurchaseIntentNum and redirects to the payment URL.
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
using Belrolio.WebPublic;

namespace Belrolio
{
    public class md5_pay : Belrolio.UI.BasePage
    {
        /// <summary>
        /// Loaded by Page_Load, and reloaded in btPay_Click before the purchase-intent count is
        /// incremented.
        /// </summary>
        private Belrolio.Model.Product m;

        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Button btPay;
        protected Label labErrmsg;
       
        protected void Page_Load(object sender, EventArgs e)
        {
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
            int msgID;
            // For "?42" the query string text is "42". Any key=value form fails to parse, so the
            // labels stay empty.
            if (int.TryParse(Request.QueryString.ToString(), out msgID))
            {
                m = bll.GetModel(msgID);
                if (m.ProductID != 0)
                {
                    Title = m.Title + Title;
                    Label1.Text = m.Title;
                    Label2.Text = m.Price.ToString();
                    // SellType 1 gets the automatic-download note. Any other value gets the note
                    // about contacting the seller.
                    Label3.Text = (m.SellType == 1) ? "支付后即可自动获得下载链接，进行下载！" : "付款后需要联系卖家手动提供下载地址。";
                }
            }
        }
        protected void btPay_Click(object sender, EventArgs e)
        {
            lock ("loc")
            {
                string paramStr = Request.QueryString.ToString();
                int paramInt;
                if (!int.TryParse(paramStr, out paramInt)) return;
                int priceInt;
                // The price is read back from Label2 and multiplied by 100, so 25 becomes 2500.
                // That value is used as both Total_fee and ToTalFee.
                int.TryParse(Label2.Text, out priceInt);
                priceInt *= 100;

                Belrolio.BLL.Order bllOrder = new Belrolio.BLL.Order();
                // The order ID is reserved before the payment URL is requested and becomes
                // Sp_billno.
                int orderid = bllOrder.GetNewID();
                //建单
                Md5Pay md5pay = new Md5Pay();
                md5pay.Desc = Label1.Text + "（劳务费用）";
                md5pay.Date = DateTime.Now.ToString("yyyyMMdd");
                md5pay.Sp_billno = orderid;
                md5pay.Total_fee = priceInt;
                // The product ID text travels with the payment as Attach.
                md5pay.Attach = paramStr;


                string jumpURL = "";
                // On failure GetPayUrl puts its message in jumpURL, which is HTML-encoded before
                // it is shown.
                if (!md5pay.GetPayUrl(out jumpURL))
                {
                    labErrmsg.Text = Server.HtmlEncode(jumpURL);
                }
                else
                { 
                    Belrolio.Model.Order o = new Belrolio.Model.Order();
                    o.PID = paramInt;
                    o.OrderID = orderid;
                    o.ToTalFee = priceInt;
                    // Only the last six characters of Transaction_id are stored.
                    o.TransactionId = md5pay.Transaction_id.Substring(md5pay.Transaction_id.Length - 6);
                    o.OrderIP = Common.Tools.GetIP();
                    int userid = 0;
                    // An anonymous buyer is recorded with UserID 0.
                    int.TryParse(User.Identity.Name, out userid);
                    o.UserID = userid;
                    bllOrder.Add(o);

                    Belrolio.BLL.Product bllProduct = new Belrolio.BLL.Product();
                    m = bllProduct.GetModel(paramInt);
                    // Each successful payment request increases the count that Show's third list
                    // sorts by.
                    m.PurchaseIntentNum += 1;
                    bllProduct.Update(m);

                    // The redirect comes after the order and the product update are saved.
                    Response.Redirect(jumpURL);
                }
            }
        }
    }
}
