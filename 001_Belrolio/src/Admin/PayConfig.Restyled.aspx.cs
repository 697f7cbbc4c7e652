/*
 * Admin form for the payment ID and key kept in web.config appSettings. The first load shows the
 * current values, and saving rewrites the two add elements in the file itself.
 */
namespace Belrolio.Admin {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml;
    using Belrolio.BLL;
    using Belrolio.Model;
    using Belrolio.Common;
    
    public class PayConfig : Belrolio.UI.AdminBasePage {
        protected TextBox txtPayID;
        protected TextBox txtPayKey;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                this.txtPayID.Text = System.Configuration.ConfigurationSettings.AppSettings["payid"];
                this.txtPayKey.Text = System.Configuration.ConfigurationSettings.AppSettings["paykey"];
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            XmlDocument xdoc = new XmlDocument();
            // No external resources are resolved while web.config is parsed.
            xdoc.XmlResolver = null;
            xdoc.Load(Server.MapPath("/web.config"));
            // Each setting must already exist as an add element with that key. If one is missing,
            // SelectSingleNode returns null and the next line throws before anything is saved.
            XmlNode node = xdoc.SelectSingleNode("/configuration/appSettings/add[@key='payid']");
            node.Attributes["value"].Value = this.txtPayID.Text.Trim();
            node = xdoc.SelectSingleNode("/configuration/appSettings/add[@key='paykey']");
            node.Attributes["value"].Value = this.txtPayKey.Text.Trim();
            // Writing web.config makes ASP.NET restart the application, so the next load of this
            // page reads the new values from appSettings.
            xdoc.Save(Server.MapPath("/web.config"));
            Tools.ShowMessage("操作成功！", "/admin/payconfig.aspx");
        }
    }
}
