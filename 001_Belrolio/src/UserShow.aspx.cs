using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;

namespace Belrolio
{
    public partial class UserShow : Belrolio.UI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Belrolio.BLL.Product p = new BLL.Product();
            string pname = Request.QueryString["n"];
            this.BasicList1.Products = p.GetModelBaseListByUserName(pname);
           
        }
    }
}
