/*
 * User control for one tag in a tag cloud, exposing the tag's name and ID plus an optional inline
 * font-size style. The tag starts as a new Tag, so TagName and TagID read from it until Tag is
 * set.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Belrolio.UI
{
    /// <summary>
    /// 用于标签云的UserControl类
    /// </summary>
    public class TagsListView : System.Web.UI.UserControl
    {
        Belrolio.Model.Tag tag = new Belrolio.Model.Tag();
        public Belrolio.Model.Tag Tag
        {
            set
            {
                this.tag = value;
            }
            get
            {
                return this.tag;
            }
        }
        public string TagName
        {
            get
            {
                return this.tag.TagName;
            }
        }
        public int TagID
        {
            get
            {
                return this.tag.TagID;
            }
        }

        public int FontSize = 0;

        public string RandomStr
        {
            get
            {
                // Zero yields an empty string, so no style is added; FontSize 14 yields
                // style="font-size:14px;".
                return this.FontSize != 0 ? "style=\"font-size:" + FontSize + "px;\"" : "";
            }
        }
    }
}
