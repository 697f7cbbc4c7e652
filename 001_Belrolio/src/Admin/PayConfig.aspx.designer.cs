namespace Belrolio.Admin
{
    public partial class PayConfig
    {
        protected global::System.Web.UI.WebControls.TextBox txtPayID;
        protected global::System.Web.UI.WebControls.TextBox txtPayKey;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
