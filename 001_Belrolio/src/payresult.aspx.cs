/*
 * Handles a payment return. Md5Pay parses the query string, and the page shows the transaction
 * fields with the payer-supplied text HTML-encoded. Only a successful result (PayResult 0) for an
 * existing order goes further. Then, if Attach equals the order's product ID, it reveals the
 * download link or the seller's contacts. An order still at Status 0 is marked paid with the time
 * and IP.
 */
using System;
using System.Web;
using System.Web.UI;
using Belrolio.BLL;
using Belrolio.Config;
using Belrolio.Common;
using Belrolio.UI;
using Belrolio.WebPublic;

namespace Belrolio
{
    public partial class payresult : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strErr = "";

                Md5Pay myPay = new Md5Pay();

                //获取支付结果
                if (!myPay.GetPayValueFromUrl(Request.QueryString, ref strErr))
                {
                    //显示获取支付结果错误说明
                    labErrmsg.Text = this.Server.HtmlEncode(strErr);
                    // On a parse failure only the encoded error is shown; the order is not
                    // touched.
                    return;
                }

                //显示结果
                labTransid.Text = myPay.Transaction_id;
                labAttach.Text = this.Server.HtmlEncode(myPay.Attach);
                labBillno.Text = myPay.Sp_billno.ToString();
                labTotalFee.Text = myPay.Total_fee.ToString();
                labResult.Text = myPay.PayResultStr;
                // Result 3 adds the error message to the status text.
                if (myPay.PayResult == 3)//交易失败
                {
                    labResult.Text += myPay.PayErrMsg;
                }

                Order bll = new Order();
                Model.Order model = bll.GetModel((int)myPay.Sp_billno);
                // A bill number that matches no order (OrderID 0), or any non-zero result, stops
                // here.
                if (model.OrderID == 0 || myPay.PayResult != 0) return;
                // A mismatch skips the reveal but still lets the status update below run.
                if (model.PID.ToString() == myPay.Attach)
                {
                    Product bllp = new Product();
                    Model.Product productmodel = bllp.GetModel(model.PID);
                    // Strips one trailing "|" from the stored download URL before showing it.
                    if (productmodel.DownURL.EndsWith("|")) productmodel.DownURL = productmodel.DownURL.Substring(0, productmodel.DownURL.Length - 1);
                    // SellType 1 shows the download link; every other type shows the seller's
                    // contacts.
                    if (productmodel.SellType==1)
                    {
                        down.InnerHtml = "<h1>下载地址：<a href=\"" + HttpUtility.HtmlAttributeEncode(productmodel.DownURL) + "\" target=\"_blank\">" + this.Server.HtmlEncode(productmodel.DownURL) + "</a></h1>";
                    }
                    else
                    {
                        down.InnerHtml = "<h1>卖家QQ:" + this.Server.HtmlEncode(productmodel.QQ) + ";Email:" + this.Server.HtmlEncode(productmodel.EMail) + ";电话：" + this.Server.HtmlEncode(productmodel.Tel) + "</h1>";
                    }
                }
                
                // Only a Status 0 order changes, so reloading this page keeps the first payment
                // time and IP.
                if (model.Status == 0)
                {
                    model.UpdateTime = DateTime.Now;
                    model.PayIP= Common.Tools.GetIP();
                    model.Status = 1;
                    bll.Update(model);
                }

            }
        }
    }
}
