namespace Belrolio.Admin
{
	public partial class SearchRecord
	{
		protected global::System.Web.UI.WebControls.Repeater Repeater1;
	}
}
