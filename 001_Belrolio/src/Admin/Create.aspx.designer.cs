namespace Belrolio.Admin
{
    public partial class Create
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox txtTopNew;
        protected global::System.Web.UI.WebControls.Button btnNew;
        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnDate;
        protected global::System.Web.UI.WebControls.TextBox txtBeginID;
        protected global::System.Web.UI.WebControls.TextBox txtEndID;
        protected global::System.Web.UI.WebControls.Button btnID;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.Button btnCategory;
        protected global::System.Web.UI.WebControls.Button btnAll;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.ListBox lbCate;
        protected global::System.Web.UI.WebControls.Button btnCate;
        protected global::System.Web.UI.WebControls.Button btnCateAll;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    }
}
