namespace Belrolio
{
    public partial class payresult
    {
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label labTransid;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label labBillno;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label labTotalFee;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.Label labAttach;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label labResult;
        protected global::System.Web.UI.WebControls.Label labErrmsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl down;
    }
}
