/*
 * Records a referral click and redirects. When "u" is numeric and the browser has no "12ymgo"
 * cookie, it checks whether (product, user, IP) was already recorded. If not, it adds an Effects
 * row, credits the user's balance by 1 and sets the cookie for 24 hours. It then sends a 302 to
 * the product's path, or to the site URL when no product is given.
 */
using System;
using System.Web;
using System.Web.UI;
using Belrolio.BLL;
using Belrolio.Common;

namespace Belrolio
{
    /// <summary>
    /// 跳转链接页面
    /// </summary>
    public partial class Go : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int pid = 0;
            int uid;
            string url = Config.SiteConfig.Instance.ConfigInfo.SiteUrl;
            // A missing or invalid "p" leaves pid at 0, so the redirect goes to the site URL.
            int.TryParse(Request.QueryString["p"], out pid);
            if (int.TryParse(Request.QueryString["u"], out uid) && Request.Cookies["12ymgo"] == null)
            {
                string Ip = Tools.GetIP();
                Effect bll = new Effect();
                if (!bll.Exists(pid, uid, Ip))
                {
                    Model.Effects model = new Model.Effects();
                    model.PID = pid;
                    model.UID = uid;
                    model.IP = Ip;
                    if (Request.UrlReferrer != null)
                    {
                        model.Refer = Request.UrlReferrer.ToString();
                    }
                    bll.Add(model);
                    BLL.User ubll = new BLL.User();
                    ubll.SetBalance(uid, 1);
                    // The cookie is set only after a click is recorded, which blocks credit from
                    // this browser for 24 hours.
                    HttpCookie cookie = new HttpCookie("12ymgo", "1");
                    cookie.Expires = DateTime.Now.AddHours(24);
                    Response.Cookies.Add(cookie);
                }
            }
            if (pid != 0) url = Product.GetPath(pid);
            // The redirect is built by hand from the status line and a Location header.
            Response.Status = "302 Found";
            Response.AddHeader("Location", url);
        }
    }
}
