namespace Belrolio.UserControl
{
    public partial class BasicList
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PLBasicList;
    }
}
