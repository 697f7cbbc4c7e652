namespace Belrolio {
    public partial class md5_pay {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Button btPay;
        protected global::System.Web.UI.WebControls.Label labErrmsg;
    }
}
