/*
 * Shows a product chosen by a bare numeric query string and starts its payment. The pay button
 * creates an order ID, builds a signed gateway URL with Md5Pay, saves the Order, raises the
 * product's PurchaseIntentNum and redirects to the gateway.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Model;
using Belrolio.BLL;
using Belrolio.WebPublic;

namespace Belrolio {
    public partial class md5_pay: Belrolio.UI.BasePage {
        Belrolio.Model.Product m;
        protected void Page_Load(object sender, EventArgs e) {
            //判断商品ID是否正确
            Belrolio.BLL.Product bll = new Belrolio.BLL.Product(); int id;
            if (int.TryParse(Request.QueryString.ToString(), out id)) {
                m = bll.GetModel(id);
                if (m != null) {
                    Title = m.Title + Title;
                    Label1.Text = m.Title;
                    Label2.Text = m.Price.ToString();
                    Label3.Text = m.SellType == 1 ? "支付后即可自动获得下载链接，进行下载！" : "付款后需要联系卖家手动提供下载地址。";
                }
            }
        }

        protected void btPay_Click(object sender, EventArgs e) {
            // String literals are interned, so every request in the process locks the same object,
            // and payment clicks run one at a time.
            lock ("loc") {
                string id = Request.QueryString.ToString();
                int pid; if (!int.TryParse(id, out pid)) return;

                //创建支付单
                int ToTalFee; int.TryParse(Label2.Text, out ToTalFee); ToTalFee *= 100;
                Belrolio.BLL.Order bllOrder = new Belrolio.BLL.Order();
                int oid = bllOrder.GetNewID();

                Md5Pay srv = new Md5Pay();
                srv.Desc = Label1.Text + "（劳务费用）";
                srv.Date = DateTime.Now.ToString("yyyyMMdd");
                srv.Sp_billno = oid;
                // The amount is Label2's Price times 100 in the gateway's unit of 分, so 15 becomes
                // 1500.
                srv.Total_fee = ToTalFee;
                srv.Attach = id;
                string url = "";
                // When the gateway settings are absent, the error text is shown and no order is
                // saved.
                if (!srv.GetPayUrl(out url)) {
                    labErrmsg.Text = Server.HtmlEncode(url);
                    return;
                }
                Belrolio.Model.Order m = new Belrolio.Model.Order();

                m.PID = pid;
                m.OrderID = oid;
                m.ToTalFee = ToTalFee;
                // Only the last six characters are stored, and these are the tail of the ten-digit
                // padded order number.
                m.TransactionId = srv.Transaction_id.Substring(srv.Transaction_id.Length - 6);

                m.OrderIP = Belrolio.Common.Tools.GetIP();

                // User.Identity.Name is parsed as the numeric user ID, so an anonymous or
                // non-numeric name stores 0.
                int tmpid = 0; int.TryParse(User.Identity.Name, out tmpid); m.UserID = tmpid;
                bllOrder.Add(m);

                //更新商品购买意向数量
                Belrolio.BLL.Product bllProduct = new Belrolio.BLL.Product();
                this.m = bllProduct.GetModel(pid);
                this.m.PurchaseIntentNum++; bllProduct.Update(this.m);
                Response.Redirect(url);
            }
        }
    }
}
