namespace Belrolio.Admin
{
    public partial class Config1
    {
        protected global::System.Web.UI.WebControls.TextBox txtSiteName;
        protected global::System.Web.UI.WebControls.TextBox txtSiteTitle;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.TextBox txtSiteUrl;
        protected global::System.Web.UI.WebControls.TextBox txtLogoUrl;
        protected global::System.Web.UI.WebControls.DropDownList ddlThemes;
        protected global::System.Web.UI.WebControls.TextBox txtICP;
        protected global::System.Web.UI.WebControls.TextBox txtCopyRight;
        protected global::System.Web.UI.WebControls.TextBox txtWebMasterName;
        protected global::System.Web.UI.WebControls.TextBox txtStatistics;
        protected global::System.Web.UI.WebControls.TextBox txtAutoIndex;
        protected global::System.Web.UI.WebControls.TextBox txtAutoList;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
