namespace Belrolio
{
	public partial class Search
	{
		protected global::Belrolio.UserControl.List List1;
	}
}
