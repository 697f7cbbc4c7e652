namespace Belrolio.Admin
{
    public partial class EffectsList
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
