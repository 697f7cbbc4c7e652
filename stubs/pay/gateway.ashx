<%@ WebHandler Language="C#" Class="PayGateway" %>
// Stand-in for the payment gateway (an online billing service that takes the buyer's money for a merchant).
// It checks the MD5 signature of the payment request with the merchant's key (merchants.config beside this
// file) and sends the buyer straight back to the request's return_url with a signed answer: always UNPAID
// (pay_result=3). It never answers paid; only a test may build a signed "paid" return itself.
// Protocol (the site's side is 001_Belrolio/src/WebPublic/Md5Pay.cs):
//   request: ?spid&sp_billno&transaction_id&total_fee&date&desc&attach&return_url&sign
//   return:  return_url?spid&sp_billno&transaction_id&total_fee&attach&pay_result&pay_info&sign
//   sign = MD5(UTF-8 of "name=value&" for each field in that order, then "key=" + key), hex.
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

public class PayGateway : IHttpHandler
{
    static readonly string[] RequestFields = { "spid", "sp_billno", "transaction_id", "total_fee", "date", "desc", "attach", "return_url" };
    static readonly string[] ReturnFields = { "spid", "sp_billno", "transaction_id", "total_fee", "attach", "pay_result", "pay_info" };

    public bool IsReusable { get { return true; } }

    public void ProcessRequest(HttpContext context)
    {
        NameValueCollection q = context.Request.QueryString;
        string key = MerchantKey(context, q["spid"]);
        if (key == null) { Refuse(context, "unknown merchant: " + q["spid"]); return; }
        if (!string.Equals(Sign(q, RequestFields, key), q["sign"], StringComparison.OrdinalIgnoreCase)) { Refuse(context, "bad signature"); return; }
        if (string.IsNullOrEmpty(q["return_url"])) { Refuse(context, "no return_url"); return; }

        NameValueCollection r = new NameValueCollection();
        foreach (string name in ReturnFields) r[name] = q[name];
        r["pay_result"] = "3";
        r["pay_info"] = "未支付（支付网关替身不收款）";
        StringBuilder url = new StringBuilder(q["return_url"]).Append(q["return_url"].Contains("?") ? "&" : "?");
        foreach (string name in ReturnFields) url.Append(name).Append('=').Append(HttpUtility.UrlEncode(r[name])).Append('&');
        url.Append("sign=").Append(Sign(r, ReturnFields, key));
        context.Response.Redirect(url.ToString(), false);
    }

    static string MerchantKey(HttpContext context, string spid)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(context.Server.MapPath("merchants.config"));
        foreach (XmlElement m in doc.SelectNodes("/merchants/merchant"))
        {
            if (m.GetAttribute("id") == spid) return m.GetAttribute("key");
        }
        return null;
    }

    static void Refuse(HttpContext context, string why)
    {
        context.Response.StatusCode = 400;
        context.Response.ContentType = "text/plain";
        context.Response.Write("payment request refused: " + why);
    }

    static string Sign(NameValueCollection fields, string[] names, string key)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string name in names) sb.Append(name).Append('=').Append(fields[name]).Append('&');
        sb.Append("key=").Append(key);
        using (MD5 md5 = MD5.Create())
        {
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))).Replace("-", "");
        }
    }
}
