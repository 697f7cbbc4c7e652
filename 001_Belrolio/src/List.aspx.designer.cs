namespace Belrolio
{
	public partial class List
	{
		protected global::Belrolio.UserControl.List List1;
		protected global::Belrolio.ascx.TagsList TagsList1;
		protected global::Belrolio.UserControl.BasicList BasicList1;
		protected global::Belrolio.UserControl.BasicList BasicList2;
		protected global::Belrolio.UserControl.BasicList BasicList3;
	}
}
