/*
 * Admin page that shows the site settings in a form and saves the edited values. On the first
 * request, Page_Load fills the theme list from the folders under /themes/ and copies every setting
 * from scf into its control. On postback, Button1_Click copies the controls back into scf and
 * calls SiteConfig.Instance.Save().
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Config;
using Belrolio.Common;
using Belrolio.UI;

namespace Belrolio.Admin
{
    public class Config1 : AdminBasePage
    {
        protected TextBox txtSiteName;
        protected TextBox txtSiteTitle;
        protected TextBox txtKeyWords;
        protected TextBox txtDescription;
        protected TextBox txtSiteUrl;
        protected TextBox txtLogoUrl;
        protected DropDownList ddlThemes;
        protected TextBox txtICP;
        protected TextBox txtCopyRight;
        protected TextBox txtWebMasterName;
        protected TextBox txtStatistics;
        protected TextBox txtAutoIndex;
        protected TextBox txtAutoList;
        protected Button Button1;

        /// <summary>
        /// Read once for each page instance; both handlers use this same object.
        /// </summary>
        private SiteConfigInfo scf = SiteConfig.Instance.ConfigInfo;
        protected void Page_Load(object sender, EventArgs e)
        {            
            // Runs only on the first request, so a postback does not overwrite the user's edits
            // before Button1_Click reads them.
            if (!Page.IsPostBack)
            {               
                System.IO.DirectoryInfo[] dirList = FileOperate.GetDirectoryList(Server.MapPath("/themes/"));
                foreach (DirectoryInfo dir in dirList)
                {
                    ddlThemes.Items.Add(new System.Web.UI.WebControls.ListItem(dir.Name, dir.Name));
                }
                // The theme items must be added first, because SelectedValue has to match a value
                // already in the list.
                ddlThemes.SelectedValue = scf.Theme;
                txtSiteName.Text = scf.SiteName;
                txtSiteTitle.Text = scf.SiteTitle;
                txtKeyWords.Text = scf.KeyWords;
                txtDescription.Text = scf.Description;
                txtSiteUrl.Text = scf.SiteUrl;
                txtLogoUrl.Text = scf.LogoUrl;
                // These three fields are stored HTML-encoded by Button1_Click and decoded here, so
                // "&amp;" is shown as "&".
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
            // int.Parse throws on text that is not an integer, so Save below is not reached.
            scf.AutoIndex = int.Parse(txtAutoIndex.Text);
            scf.AutoList = int.Parse(txtAutoList.Text);
            SiteConfig.Instance.Save();
        }
    }
}
