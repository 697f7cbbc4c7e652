namespace Belrolio.UserControl
{
	public partial class List
	{
		protected global::System.Web.UI.WebControls.PlaceHolder PLBasicList;
	}
}
