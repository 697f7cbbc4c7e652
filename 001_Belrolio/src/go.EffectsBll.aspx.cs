/*
 * Counts visits to a product's contact details and then redirects. When query value u is an
 * integer and the 12ymgo cookie is absent, the first visit for a given product, user and IP is
 * stored as an Effects row, and user u gains one balance point. The cookie is then set for 24
 * hours, which stops further counting from that browser. The redirect goes to the product page
 * when p is nonzero, and to the site URL otherwise.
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
using Belrolio.Config;

namespace Belrolio
{
    /// <summary>
    /// 用来统计商品的联系方式被访问次数
    /// </summary>
    public partial class Go : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int pid = 0, uid;
            string url = SiteConfig.Instance.ConfigInfo.SiteUrl;
            int.TryParse(Request.QueryString["p"], out pid);
            if (int.TryParse(Request.QueryString["u"], out uid) && Request.Cookies["12ymgo"] == null)
            {
                string ip = Tools.GetIP();

                Effects bll = new Effects();
                if (!bll.Exists(pid, uid, ip))
                {
                    Belrolio.Model.Effects m = new Model.Effects();
                    m.PID = pid;
                    m.UID = uid;
                    m.IP = ip;
                    if (Request.UrlReferrer != null)
                    {
                        m.Refer = Request.UrlReferrer.ToString();
                    }
                    bll.Add(m);

                    //给商品主赠加点数
                    Users bllUser = new Users();
                    bllUser.SetBalance(uid, 1);

                    HttpCookie cookie = new HttpCookie("12ymgo", "1");
                    cookie.Expires = DateTime.Now.AddHours(24);
                    Response.Cookies.Add(cookie);
                }
            }
            if (pid != 0) url = Belrolio.BLL.Product.GetPath(pid);

            // Setting the status and the Location header directly sends the redirect without
            // ending the response.
            Response.Status = "302 Found";
            Response.AddHeader("Location", url);
        }
    }
}
