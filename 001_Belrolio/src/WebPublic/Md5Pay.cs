/*
 * Builds signed payment-gateway URLs and checks the signed results the gateway sends back.
 * GetPayUrl reads the merchant id, key and gateway address from appSettings, derives
 * Transaction_id, and appends each field in PayFields order followed by a sign. GetPayValueFromUrl
 * recomputes the sign over ResultFields from the returned query and only then copies the values
 * onto the properties. Both sides use Sign, so the field order in the two arrays is part of the
 * exchange.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Belrolio.Config;

namespace Belrolio.WebPublic
{
    // 支付网关(MD5签名): 生成支付地址, 读取网关返回的支付结果.
    // 商户号 appSettings payid, 密钥 paykey, 网关地址 payurl (web.config).
    // 请求: payurl?spid=&sp_billno=&transaction_id=&total_fee=&date=&desc=&attach=&return_url=&sign=
    // 返回: return_url?spid=&sp_billno=&transaction_id=&total_fee=&attach=&pay_result=&pay_info=&sign=
    // sign: MD5(UTF-8 的 "名=值&" 按上面的顺序逐项相接, 末尾接 "key=密钥"), 32位十六进制(大写);
    // pay_result: 0 支付成功, 3 支付失败(未支付), pay_info 为网关的说明.
    public class Md5Pay
    {
        /// <summary>
        /// Sign joins the fields in exactly this order, and the gateway must use the same sequence.
        /// </summary>
        private static readonly string[] PayFields = { "spid", "sp_billno", "transaction_id", "total_fee", "date", "desc", "attach", "return_url" };
        private static readonly string[] ResultFields = { "spid", "sp_billno", "transaction_id", "total_fee", "attach", "pay_result", "pay_info" };

        /// <summary>商品描述</summary>
        public string Desc { get; set; }
        /// <summary>下单日期 yyyyMMdd</summary>
        public string Date { get; set; }
        /// <summary>订单号</summary>
        public long Sp_billno { get; set; }
        /// <summary>金额(分)</summary>
        public int Total_fee { get; set; }
        /// <summary>附加数据(商品ID)</summary>
        public string Attach { get; set; }
        /// <summary>交易号: 商户号 + 日期 + 10位订单号</summary>
        public string Transaction_id { get; set; }
        /// <summary>支付结果: 0 成功, 3 失败</summary>
        public int PayResult { get; set; }
        public string PayResultStr { get; set; }
        /// <summary>网关对结果的说明</summary>
        public string PayErrMsg { get; set; }

        /// <summary>生成带签名的支付地址; 失败时 url 为错误说明</summary>
        public bool GetPayUrl(out string url)
        {
            string spid = ConfigurationManager.AppSettings["payid"], key = ConfigurationManager.AppSettings["paykey"], gateway = ConfigurationManager.AppSettings["payurl"];
            if (string.IsNullOrEmpty(spid) || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(gateway))
            {
                url = "未设置支付网关地址、商户号或密钥";
                return false;
            }
            // The bill number is zero-padded to ten digits, so Sp_billno 42 becomes 0000000042
            // after the merchant id and Date.
            Transaction_id = spid + Date + Sp_billno.ToString("0000000000");
            NameValueCollection fields = new NameValueCollection();
            fields["spid"] = spid;
            fields["sp_billno"] = Sp_billno.ToString();
            fields["transaction_id"] = Transaction_id;
            fields["total_fee"] = Total_fee.ToString();
            fields["date"] = Date;
            fields["desc"] = Desc;
            fields["attach"] = Attach;
            // TrimEnd keeps a SiteUrl that ends in '/' from producing a double slash before
            // payresult.aspx.
            fields["return_url"] = SiteConfig.Instance.ConfigInfo.SiteUrl.TrimEnd('/') + "/payresult.aspx";
            // When the gateway address already carries a query, the fields are joined on with '&'
            // instead of '?'.
            StringBuilder sb = new StringBuilder(gateway).Append(gateway.Contains("?") ? "&" : "?");
            foreach (string name in PayFields)
            {
                // The address carries URL-encoded values, but Sign uses the raw values, so the
                // sign covers the unencoded text.
                sb.Append(name).Append('=').Append(HttpUtility.UrlEncode(fields[name])).Append('&');
            }
            url = sb.Append("sign=").Append(Sign(fields, PayFields, key)).ToString();
            return true;
        }

        /// <summary>读取网关返回的支付结果; 签名不符或格式错误时返回 false, errMsg 为原因</summary>
        public bool GetPayValueFromUrl(NameValueCollection query, ref string errMsg)
        {
            string key = ConfigurationManager.AppSettings["paykey"];
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(query["sign"]))
            {
                errMsg = "没有密钥或签名，无法验证支付结果";
                return false;
            }
            // Sign emits uppercase hex, so a lowercase sign from the gateway also matches.
            if (!string.Equals(Sign(query, ResultFields, key), query["sign"], StringComparison.OrdinalIgnoreCase))
            {
                errMsg = "支付结果的签名不符，不予受理";
                return false;
            }
            long billno;
            int fee, result;
            // All three numeric fields must parse; no property is set until they do.
            if (!long.TryParse(query["sp_billno"], out billno) || !int.TryParse(query["total_fee"], out fee) || !int.TryParse(query["pay_result"], out result))
            {
                errMsg = "支付结果格式错误";
                return false;
            }
            Sp_billno = billno;
            Total_fee = fee;
            PayResult = result;
            Transaction_id = query["transaction_id"];
            Attach = query["attach"];
            PayErrMsg = query["pay_info"];
            // Only pay_result 0 counts as success. Any other value gets the failure text, with
            // PayErrMsg holding the gateway's explanation.
            PayResultStr = result == 0 ? "支付成功" : "支付失败：";
            return true;
        }

        private static string Sign(NameValueCollection fields, string[] names, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
            {
                sb.Append(name).Append('=').Append(fields[name]).Append('&');
            }
            sb.Append("key=").Append(key);
            using (MD5 md5 = MD5.Create())
            {
                // An absent field is signed as "name=" with nothing after it. BitConverter yields
                // pairs such as "A1-0F"; removing the dashes leaves 32 uppercase hex characters.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))).Replace("-", "");
            }
        }
    }
}
