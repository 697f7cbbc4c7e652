/*
 * Code-behind for a user control that holds one Tag model and exposes its name and id, plus an
 * inline font-size style for the markup to render.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio.UI
{
    public class TagsListView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Starts as an empty Tag, so TagName and TagID can be read before any tag is assigned.
        /// </summary>
        private Belrolio.Model.Tag tag = new Belrolio.Model.Tag();

        public Belrolio.Model.Tag Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        public string TagName
        {
            get { return tag.TagName; }
        }
        public int TagID
        {
            get { return tag.TagID; }
        }
        public int FontSize = 0;
        public string RandomStr
        {
            get
            {
                // A FontSize of 0 produces no style; a FontSize of 14 produces
                // style="font-size:14px;".
                if (FontSize != 0)
                {
                    return "style=\"font-size:" + FontSize + "px;\"";
                }
                return "";
            }
        }
    }
}
