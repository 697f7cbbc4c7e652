/*
 * Payment return page. Md5Pay checks the gateway's query string and fills its properties, which
 * are shown in labels, and the matching order is then looked up by bill number. When the order's
 * product id equals the attach value, the page shows either the product's download link or the
 * seller's contact details, depending on SellType. An order still at status 0 is then stamped with
 * the time and client IP and set to 1.
 */
namespace Belrolio {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Belrolio.BLL;
    using Belrolio.Common;
    using Belrolio.Model;
    
    public class payresult : Belrolio.UI.BasePage {
        protected Label Label2;
        protected Label labTransid;
        protected Label Label3;
        protected Label labBillno;
        protected Label Label4;
        protected Label labTotalFee;
        protected Label Label7;
        protected Label labAttach;
        protected Label Label5;
        protected Label labResult;
        protected Label labErrmsg;
        protected System.Web.UI.HtmlControls.HtmlGenericControl down;

        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                string message = "";
                Md5Pay md5 = new Md5Pay();
                // On a false result, message holds the reason, and the page shows only that text,
                // HTML-encoded.
                bool flag = md5.GetPayValueFromUrl(Request.QueryString, ref message);
                if ((!flag)) {
                    this.labErrmsg.Text = Server.HtmlEncode(message);
                }
                else {
                    labTransid.Text = md5.Transaction_id;
                    labAttach.Text = Server.HtmlEncode(md5.Attach);
                    labBillno.Text = md5.Sp_billno.ToString();
                    labTotalFee.Text = md5.Total_fee.ToString();
                    labResult.Text = md5.PayResultStr;
                    // Result code 3 appends the gateway's error text to the result string.
                    if ((md5.PayResult == 3)) {
                        labResult.Text += md5.PayErrMsg;
                    }
                    Belrolio.BLL.Order od = new Belrolio.BLL.Order();
                    // The bill number is cast to int for the order lookup.
                    Belrolio.Model.Order model=od.GetModel((int)md5.Sp_billno);
                    // A bill number with no order ends processing after the labels are filled.
                    if ((model == null)) return;
                    // The order's product id is compared as text, so product 12 matches only an
                    // attach value of exactly "12".
                    if (model.PID.ToString() == md5.Attach)
                    {
                        Belrolio.BLL.Product product = new Belrolio.BLL.Product();
                        Belrolio.Model.Product model2 = product.GetModel(model.PID);
                        // A download value ending in | loses that single character before it is
                        // shown.
                        if (model2.DownURL.EndsWith("|")) model2.DownURL = model2.DownURL.Substring(0, model2.DownURL.Length - 1);
                        if (model2.SellType == 1)
                        {
                            down.InnerHtml = "<h1>下载地址：<a href=\"" + model2.DownURL + "\" target=\"_blank\">" + model2.DownURL + "</a></h1>";
                        }
                        else
                        {
                            down.InnerHtml = "<h1>卖家QQ:" + model2.QQ + ";Email:" + model2.EMail + ";电话：" + model2.Tel + "</h1>";
                        }
                        
                    }
                    // Only status 0 is updated, so reloading the page after the first update
                    // leaves UpdateTime and PayIP unchanged. This step runs whether or not the
                    // product matched the attach value.
                    if (model.Status ==0)
                    {
                        model.UpdateTime = DateTime.Now;
                        model.PayIP=Tools.GetIP();
                        model.Status =1;
                        od.Update(model);
                    }
                    
                }
            }
        }
    }
}
