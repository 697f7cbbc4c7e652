namespace Belrolio
{
    public partial class Record
    {
        protected global::Belrolio.UserControl.BasicList BasicList1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
    }
}
