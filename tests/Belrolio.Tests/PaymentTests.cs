/*
 * Tests for buying through a payment gateway, the gateway's signed return, the admin payment
 * settings and the admin order list. Every test gets its own SiteFixture, which is disposed
 * afterwards. Products and orders are seeded through the BLL. Setting reads the merchant ID and
 * key back from the site's web.config. Sign rebuilds the MD5 signature over a fixed field order,
 * so the tests can check the site's outgoing request and also forge or tamper with the gateway's
 * return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Belrolio.BLL;
using Belrolio.Common.DEncrypt;
using Xunit;

namespace Belrolio.Tests
{
    /// <summary>F14, F15, A14, A16: buy, the gateway's return, payment settings, the orders list.</summary>
    public class PaymentTests : IDisposable
    {
        private const string F = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// These are the fields of the outgoing request, in signing order. Sign concatenates
        /// exactly these names in this order and leaves sign itself out.
        /// </summary>
        private static readonly string[] RequestFields = { "spid", "sp_billno", "transaction_id", "total_fee", "date", "desc", "attach", "return_url" };
        /// <summary>
        /// These are the return's fields, in signing order. Unlike the request, the return signs
        /// pay_result and pay_info, but not date, desc or return_url.
        /// </summary>
        private static readonly string[] ReturnFields = { "spid", "sp_billno", "transaction_id", "total_fee", "attach", "pay_result", "pay_info" };
        private readonly SiteFixture site = new SiteFixture();

        public void Dispose()
        {
            site.Dispose();
        }

        /// <summary>
        /// Seeds a product with seller contacts and a download URL. SellType 1 pays out the
        /// download and 0 the seller's contacts. Price is in whole units, which the order stores
        /// times 100.
        /// </summary>
        private static int AddProduct(int price, int sellType)
        {
            Product bll = new Product();
            Model.Product p = new Model.Product();
            p.ProductID = bll.GetNewID();
            p.Title = "PayScript" + p.ProductID;
            p.CategoryID = 1;
            p.Status = 2;
            p.Price = price;
            p.SellType = sellType;
            // The trailing | is not expected in the link on the paid page.
            p.DownURL = "http://files.test/pay" + p.ProductID + ".zip|";
            p.QQ = "10001";
            p.EMail = "seller@mail.test";
            p.Tel = "555-0101";
            p.UserName = "seller";
            p.PathURL = Product.GetPath(p.ProductID);
            p.ImgURL = "";
            p.Description = "";
            bll.Add(p);
            return p.ProductID;
        }

        /// <summary>
        /// Status and UpdateTime are set only through a follow-up Update, so status 0 leaves the
        /// order exactly as Add stored it.
        /// </summary>
        private static int AddOrder(int pid, int fee, int status)
        {
            Order bll = new Order();
            Model.Order o = new Model.Order();
            o.OrderID = bll.GetNewID();
            o.PID = pid;
            o.ToTalFee = fee;
            o.TransactionId = "000001";
            bll.Add(o);
            if (status != 0)
            {
                o.Status = status;
                o.UpdateTime = DateTime.Now;
                bll.Update(o);
            }
            return o.OrderID;
        }

        private string Setting(string key)
        {
            // Reads the value straight from the file with a regex, so a key just saved by the
            // admin page is seen without going through the running site.
            return Regex.Match(File.ReadAllText(Path.Combine(site.SiteDir, "web.config")), "key=\"" + key + "\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        private static string Sign(Dictionary<string, string> fields, string[] names, string key)
        {
            // Joins name=value& for each listed field in order, then appends key= and the key. For
            // example, names a and b with values 1 and 2 and key k give the text a=1&b=2&key=k.
            string text = string.Concat(names.Select(n => n + "=" + fields[n] + "&")) + "key=" + key;
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter yields dash-separated upper-case hex, so removing the dashes leaves
                // 32 upper-case hex digits.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        private static Dictionary<string, string> Query(Uri url)
        {
            // ParseQueryString URL-decodes the values, so signatures are checked over the decoded
            // text.
            var q = HttpUtility.ParseQueryString(url.Query);
            return q.AllKeys.ToDictionary(k => k, k => q[k]);
        }

        /// <summary>The gateway's "paid" return for an order, signed with the merchant key as the gateway signs it.</summary>
        private string PaidReturn(int orderId, int pid, int fee)
        {
            // The transaction ID is the merchant ID, a fixed eight-digit part and the order ID
            // padded to ten digits, so order 42 ends in 0000000042.
            var f = new Dictionary<string, string>
            {
                { "spid", Setting("payid") }, { "sp_billno", orderId.ToString() }, { "transaction_id", Setting("payid") + "20260101" + orderId.ToString("0000000000") },
                { "total_fee", fee.ToString() }, { "attach", pid.ToString() }, { "pay_result", "0" }, { "pay_info", "ok" }
            };
            // Sign reads only ReturnFields, so adding sign to the same dictionary afterwards
            // cannot affect it.
            f["sign"] = Sign(f, ReturnFields, Setting("paykey"));
            // Values are URL-encoded so the site decodes them back to the text that was signed.
            return "/payresult.aspx?" + string.Join("&", f.Select(kv => kv.Key + "=" + HttpUtility.UrlEncode(kv.Value)));
        }

        private HttpResponseMessage Buy(HttpClient client, int pid)
        {
            // The product ID is the bare query string, not a named parameter.
            string path = "/md5_pay.aspx?" + pid;
            return site.PostBack(client, path, site.Get(client, path), F + "btPay", "去支付");
        }

        [Fact]
        public void BuyingCreatesAnUnpaidOrderAndSendsTheBuyerToTheGatewaySigned()
        {
            int pid = AddProduct(25, 1);
            BLL.User users = new BLL.User();
            Model.User buyer = new Model.User { UserID = users.GetNewID(), UserName = "buyer", Password = DESEncrypt.Encrypt("pw"), RegTime = DateTime.Now, LastLoginTime = DateTime.Now };
            users.Add(buyer);
            site.Start();
            HttpClient c = site.NewClient();
            site.PostBack(c, "/login.aspx", site.Get(c, "/login.aspx"), F + "txtUserName", "buyer", F + "txtPassword", "pw", F + "Button1", "登录");

            string page = site.Get(c, "/md5_pay.aspx?" + pid);
            Assert.Contains("PayScript" + pid, page);
            // The price shows in whole units, while the order below stores 2500.
            Assert.Contains(">25<", page);
            Uri gateway = Buy(c, pid).Headers.Location;

            // Buying redirects to a gateway stub that the site itself serves.
            Assert.Equal(site.Url + "/stubs/pay/gateway.ashx", gateway.GetLeftPart(UriPartial.Path));
            var q = Query(gateway);
            // Recomputing the signature over the redirect's own decoded fields with the configured
            // key must reproduce its sign.
            Assert.Equal(Sign(q, RequestFields, Setting("paykey")), q["sign"]);
            Assert.Equal(site.Url + "/payresult.aspx", q["return_url"]);
            Model.Order order = new Order().GetModel(int.Parse(q["sp_billno"]));
            // The order is unpaid (status 0) and owned by the signed-in buyer. It stores only the
            // last six characters of the transaction ID sent to the gateway.
            Assert.Equal(new object[] { pid, 0, 2500, buyer.UserID, q["transaction_id"].Substring(q["transaction_id"].Length - 6) },
                new object[] { order.PID, order.Status, order.ToTalFee, order.UserID, order.TransactionId });
            Assert.Equal("2500", q["total_fee"]);
            Assert.Equal(1, new Product().GetModel(pid).PurchaseIntentNum);
        }

        [Fact]
        public void TheGatewayStandInsUnpaidReturnShowsNoDownloadAndLeavesTheOrderUnpaid()
        {
            int pid = AddProduct(8, 1);
            site.Start();
            HttpClient c = site.NewClient();
            // Follows the stub gateway's redirect back to the return page.
            Uri back = c.GetAsync(Buy(c, pid).Headers.Location).Result.Headers.Location;
            string page = site.Get(c, back.PathAndQuery);

            Assert.Contains("支付失败", page);
            Assert.DoesNotContain("files.test", page);
            Assert.Equal(0, new Order().GetModel(int.Parse(Query(back)["sp_billno"])).Status);
        }

        [Fact]
        public void APaidReturnShowsTheDownloadOrTheSellersContactsAndMarksTheOrderPaid()
        {
            // Orders carry the price times 100.
            int download = AddProduct(10, 1), contact = AddProduct(20, 0);
            int first = AddOrder(download, 1000, 0), second = AddOrder(contact, 2000, 0);
            site.Start();
            HttpClient c = site.NewClient();

            string page = site.Get(c, PaidReturn(first, download, 1000));
            Assert.Contains("支付成功", page);
            // The link appears without DownURL's trailing |.
            Assert.Contains("href=\"http://files.test/pay" + download + ".zip\"", page);
            page = site.Get(c, PaidReturn(second, contact, 2000));
            Assert.Contains("卖家QQ:10001;Email:seller@mail.test;电话：555-0101", page);
            Assert.DoesNotContain("files.test", page);
            // Both returns marked their orders paid, with status 1.
            Assert.Equal(new[] { 1, 1 }, new[] { first, second }.Select(id => new Order().GetModel(id).Status));
        }

        [Fact]
        public void ATamperedOrUnsignedReturnIsRefused()
        {
            int pid = AddProduct(10, 1);
            int id = AddOrder(pid, 1000, 0);
            site.Start();
            HttpClient c = site.NewClient();
            string signed = PaidReturn(id, pid, 1000);

            // Two forgeries: the first changes the fee after signing, and the second cuts
            // everything from &sign to the end, which relies on sign being the last parameter.
            foreach (string forged in new[] { signed.Replace("total_fee=1000", "total_fee=1"), Regex.Replace(signed, "&sign=.*", "") })
            {
                string page = site.Get(c, forged);
                // Either refusal message is accepted, one for each forgery.
                Assert.Matches("签名不符|没有密钥或签名", page);
                Assert.DoesNotContain("files.test", page);
            }
            Assert.Equal(0, new Order().GetModel(id).Status);
        }

        [Fact]
        public void PayConfigSavesANewKeyThatTheNextPaymentUses()
        {
            int pid = AddProduct(5, 1);
            site.Start();
            HttpClient admin = site.NewClient();
            AdminTests.SignInAsAdmin(site, admin);
            string form = site.Get(admin, "/Admin/PayConfig.aspx");
            // The form shows the key currently in web.config.
            Assert.Contains("value=\"" + Setting("paykey") + "\"", form);

            // saving web.config makes Mono restart the application, which can cut the reply to the save short
            // or drop a request that comes meanwhile: the test looks at what was saved, then shown again
            Task.Run(() => site.PostBack(admin, "/Admin/PayConfig.aspx", form, F + "txtPayID", "2000000002", F + "txtPayKey", "fresh-key-7", F + "Button1", "保存")).Wait(TimeSpan.FromSeconds(30));
            // The file is checked first, because the reply to the save may have been cut short.
            Assert.Equal("fresh-key-7", Setting("paykey"));
            string shown = "";
            // Polls up to 100 times, 100 ms apart, with a 10-second timeout per request, until the
            // site shows the new key. Requests that fail or time out meanwhile are ignored.
            for (int i = 0; i < 100 && !shown.Contains("value=\"fresh-key-7\""); i++)
            {
                Thread.Sleep(100);
                try { shown = SiteFixture.Text(admin.GetAsync("/admin/payconfig.aspx", new CancellationTokenSource(10000).Token).Result); }
                catch (AggregateException) { }
            }
            Assert.Contains("value=\"fresh-key-7\"", shown);

            // A new purchase must carry the new merchant ID and be signed with the new key.
            var q = Query(Buy(site.NewClient(), pid).Headers.Location);
            Assert.Equal("2000000002", q["spid"]);
            Assert.Equal(Sign(q, RequestFields, "fresh-key-7"), q["sign"]);
        }

        [Fact]
        public void OrderListFiltersPaidFromUnpaidTwentyAPage()
        {
            int pid = AddProduct(1, 1);
            // Seeds one paid order and 21 unpaid ones, which is one more than a 20-row page, so
            // the unpaid page 2 holds exactly one.
            int paid = AddOrder(pid, 100, 1);
            for (int i = 0; i < 21; i++) AddOrder(pid, 100, 0);
            site.Start();
            HttpClient admin = site.NewClient();
            AdminTests.SignInAsAdmin(site, admin);
            // Counts the table rows that begin with a data cell.
            Func<string, int> rows = html => Regex.Matches(html, "<tr><td>").Count;

            string onlyPaid = site.Get(admin, "/Admin/OrderList.aspx?status=1");
            Assert.Equal(1, rows(onlyPaid));
            Assert.Contains("<tr><td>" + paid + "</td>", onlyPaid);

            string all = site.Get(admin, "/Admin/OrderList.aspx");
            // Changing the status dropdown posts back with the dropdown as event target and
            // selects 0, meaning unpaid.
            string unpaid = site.PostBack(admin, "/Admin/OrderList.aspx", all, "__EVENTTARGET", F + "ddlStatus", F + "ddlStatus", "0").Content.ReadAsStringAsync().Result;
            Assert.Equal(20, rows(unpaid));
            Assert.DoesNotContain("<td>已付款</td>", unpaid);
            // The pager link carries the status filter, so page 2 stays on unpaid orders.
            Assert.Contains("OrderList.aspx?status=0&p=2", unpaid);
            string second = site.Get(admin, "/Admin/OrderList.aspx?status=0&p=2");
            Assert.Equal(1, rows(second));
            Assert.DoesNotContain("<td>已付款</td>", second);
        }
    }
}
