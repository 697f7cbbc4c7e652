namespace Belrolio.User
{
    public partial class UserInfo
    {
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtRealName;
        protected global::System.Web.UI.WebControls.TextBox txtQQ;
        protected global::System.Web.UI.WebControls.TextBox txtHi;
        protected global::System.Web.UI.WebControls.TextBox txtMsn;
        protected global::System.Web.UI.WebControls.TextBox txtTel;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtBalance;
        protected global::System.Web.UI.WebControls.TextBox txtQuestion;
        protected global::System.Web.UI.WebControls.TextBox txtAnswer;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
