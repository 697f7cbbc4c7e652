/*
 * Code-behind for the admin master page; its load handler is empty, so the page only supplies
 * layout placeholders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;

namespace Belrolio.Admin
{
    public partial class Admin1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
