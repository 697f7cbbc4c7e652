namespace Belrolio.Admin
{
	public partial class Main
	{
		protected global::System.Web.UI.WebControls.HyperLink hlTodayOrder;
		protected global::System.Web.UI.WebControls.HyperLink hlProduct;
		protected global::System.Web.UI.WebControls.HyperLink hlUser;
		protected global::System.Web.UI.WebControls.HyperLink hlOrder;
		protected global::System.Web.UI.WebControls.HyperLink hlPayOrder;
	}
}
