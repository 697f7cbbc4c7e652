namespace Belrolio
{
    public partial class Index
    {
        protected global::System.Web.UI.WebControls.Repeater rpAnnounce;
        protected global::Belrolio.UserControl.BasicList BasicList4;
        protected global::Belrolio.ascx.TagsList TagsList1;
        protected global::Belrolio.UserControl.BasicList BasicList3;
        protected global::Belrolio.UserControl.BasicList BasicList1;
        protected global::Belrolio.UserControl.BasicList BasicList2;
        protected global::System.Web.UI.WebControls.Repeater RpLink;
    }
}
