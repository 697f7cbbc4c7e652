namespace Belrolio.Admin
{
	public partial class OrderList
	{
		protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
		protected global::System.Web.UI.WebControls.Repeater Repeater1;
	}
}
