/*
 * Adds the optional update-time span to each BasicList row.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Belrolio.Model;
using Belrolio.Common;

namespace Belrolio.UserControl
{
    public partial class BasicList
    {
        public string CssText = "l_list";
        /// <summary>
        /// Reads the product at the shared index field, so index must already point at the row
        /// being rendered. The time is formatted as yy-MM-dd. When UpdateTimeShow is false the
        /// method returns an empty string.
        /// </summary>
        protected string UpdateTime()
        {
            string r = "";
            if (UpdateTimeShow)
            {
                r = "<span class=\"nTime\">" + Products[index].UpdateTime.ToString("yy-MM-dd") + "</span>";
            }
            return r;
        }
        StringBuilder sbHt = new StringBuilder();
        int index = 0;
    }
}
