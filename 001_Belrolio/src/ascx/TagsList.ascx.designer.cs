namespace Belrolio.ascx
{
	public partial class TagsList
	{
		protected global::System.Web.UI.WebControls.PlaceHolder PLBasicList;
	}
}
