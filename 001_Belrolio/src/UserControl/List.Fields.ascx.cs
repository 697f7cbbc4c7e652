/*
 * Declares List's inputs: the products to show, the CSS classes for normal and alternate rows, and
 * a description length that defaults to 80.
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
    public partial class List : Belrolio.UI.BasePageControl
    {
        public List<Product> Products;
        public string CssText = "l_list";
        public string AlternateCssText = "l_list bg_color";
        public int DescriptionSize = 80;
        StringBuilder sbHt = new StringBuilder();
    }
}
