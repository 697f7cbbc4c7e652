namespace Belrolio
{
    public partial class UserShow
    {
        protected global::System.Web.UI.WebControls.Label txtUserName;
        protected global::System.Web.UI.WebControls.Label txtRealName;
        protected global::System.Web.UI.WebControls.Label txtEmail;
        protected global::System.Web.UI.WebControls.Label txtTel;
        protected global::System.Web.UI.WebControls.Label txtQQ;
        protected global::System.Web.UI.WebControls.Label txtHi;
        protected global::System.Web.UI.WebControls.Label txtMsn;
        protected global::System.Web.UI.WebControls.Label txtBalance;
        protected global::System.Web.UI.WebControls.Label txtRegTime;
        protected global::System.Web.UI.WebControls.Label TxtLastLoginTime;
        protected global::Belrolio.UserControl.BasicList BasicList1;
    }
}
