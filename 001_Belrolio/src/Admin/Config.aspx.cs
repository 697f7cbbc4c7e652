/*
 * Edits the site settings read from SiteConfig.Instance.ConfigInfo. On first load it lists the
 * folders under /themes/ as theme choices and copies each setting into its form field. On button
 * click it copies the fields back onto the same object and calls SiteConfig.Instance.Save() to
 * store them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Belrolio.Config;
using Belrolio.Common;

namespace Belrolio.Admin
{
    public partial class Config1 : Belrolio.UI.AdminBasePage
    {
        /// <summary>
        /// Read when the page object is created, so on each request both handlers work on the value
        /// obtained at that moment.
        /// </summary>
        Belrolio.Config.SiteConfigInfo scf = SiteConfig.Instance.ConfigInfo;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                System.IO.DirectoryInfo[] directoryInfo = FileOperate.GetDirectoryList(Server.MapPath("/themes/"));
                foreach (System.IO.DirectoryInfo dir in directoryInfo)
                {
                    ddlThemes.Items.Add(new ListItem(dir.Name, dir.Name));
                }
                // Set only after the list is filled, because the stored theme has to match one of
                // the folder names just added.
                ddlThemes.SelectedValue = scf.Theme;
                txtSiteName.Text = scf.SiteName;
                txtSiteTitle.Text = scf.SiteTitle;
                txtKeyWords.Text = scf.KeyWords;
                txtDescription.Text = scf.Description;
                txtSiteUrl.Text = scf.SiteUrl;
                txtLogoUrl.Text = scf.LogoUrl;
                // These three settings are stored HTML-encoded by the click handler, so they are
                // decoded for editing; a stored "&amp;" shows as "&".
                txtWebMasterName.Text = Server.HtmlDecode(scf.WebMasterName);
                txtICP.Text = scf.ICP;
                txtCopyRight.Text = Server.HtmlDecode(scf.CopyRight);
                txtStatistics.Text = Server.HtmlDecode(scf.Statistics);
                txtAutoIndex.Text = scf.AutoIndex.ToString();
                txtAutoList.Text = scf.AutoList.ToString();

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            scf.Theme = ddlThemes.SelectedValue;
            scf.SiteName = txtSiteName.Text;
            scf.SiteTitle = txtSiteTitle.Text;
            scf.KeyWords = txtKeyWords.Text;
            scf.Description = txtDescription.Text;
            scf.SiteUrl = txtSiteUrl.Text;
            scf.LogoUrl = txtLogoUrl.Text;
            scf.WebMasterName = Server.HtmlEncode(txtWebMasterName.Text);
            scf.ICP = txtICP.Text;
            scf.CopyRight = Server.HtmlEncode(txtCopyRight.Text);
            scf.Statistics = Server.HtmlEncode(txtStatistics.Text);
            // int.Parse throws on empty or non-numeric text, which ends the handler before Save is
            // reached, so nothing is stored.
            scf.AutoIndex = int.Parse(txtAutoIndex.Text);
            scf.AutoList = int.Parse(txtAutoList.Text);
            SiteConfig.Instance.Save();

        }
    }
}
