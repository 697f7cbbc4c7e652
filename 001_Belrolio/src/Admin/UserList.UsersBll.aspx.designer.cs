namespace Belrolio.Admin
{
    public partial class UserList
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlSearchType;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button7;
    }
}
