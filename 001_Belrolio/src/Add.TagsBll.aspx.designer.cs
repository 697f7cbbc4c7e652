namespace Belrolio
{
    public partial class Add
    {
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.Label lblSysTags;
        protected global::System.Web.UI.WebControls.TextBox txtTags;
        protected global::System.Web.UI.WebControls.TextBox txtPrice;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtQQ;
        protected global::System.Web.UI.WebControls.TextBox txtMail;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    }
}
