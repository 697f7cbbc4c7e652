/*
 * Master page for the admin area; it declares the head and main content placeholders and the form
 * that content pages fill, and its load handler does nothing.
 */
namespace Belrolio.Admin {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    public class Admin1 : System.Web.UI.MasterPage {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ContentPlaceHolder ContentPlaceHolder1;
        
        protected void Page_Load(object sender, EventArgs e) {
            
        }
    }
}
