namespace Belrolio.Admin
{
    public partial class FreeList
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.WebControls.Button Button5;
    }
}
