namespace Belrolio.User
{
    public partial class Effects
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
