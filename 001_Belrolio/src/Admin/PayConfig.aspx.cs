/*
 * Shows and edits the payid and paykey appSettings. The form reads them through
 * ConfigurationSettings on first load, and the button rewrites both value attributes directly in
 * the root web.config XML and saves the file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using System.Configuration;
using System.Xml;

namespace Belrolio.Admin
{
    public partial class PayConfig : Belrolio.UI.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                txtPayID.Text = ConfigurationSettings.AppSettings["payid"];
                txtPayKey.Text = ConfigurationSettings.AppSettings["paykey"];
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            XmlDocument xd = new XmlDocument();
            xd.Load(Server.MapPath("/web.config"));
            // SelectSingleNode returns null when no add element has that key, so both entries must
            // already exist in web.config or the next line throws.
            XmlNode xn = xd.SelectSingleNode("/configuration/appSettings/add[@key='payid']");
            xn.Attributes["value"].Value = txtPayID.Text.Trim();
            xn = xd.SelectSingleNode("/configuration/appSettings/add[@key='paykey']");
            xn.Attributes["value"].Value = txtPayKey.Text.Trim();            
            // Saving web.config makes ASP.NET restart the application, so the new values are read
            // from then on.
            xd.Save(Server.MapPath("/web.config"));
            Tools.ShowMessage("操作成功！", "/admin/payconfig.aspx");
        }
    }
}
