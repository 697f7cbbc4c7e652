namespace Belrolio
{
	public partial class Free
	{
		protected global::System.Web.UI.WebControls.Label Label1;
		protected global::System.Web.UI.WebControls.Label Label2;
		protected global::System.Web.UI.WebControls.Panel GetCode;
		protected global::System.Web.UI.WebControls.TextBox txtUserName;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.TextBox txtPassWord;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.TextBox txtPassWord2;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected global::System.Web.UI.WebControls.Button btPay;
		protected global::System.Web.UI.WebControls.Panel EffectsCode;
		protected global::System.Web.UI.WebControls.TextBox TextBox1;
	}
}
