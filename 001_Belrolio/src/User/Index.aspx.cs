/*
 * Member home page that loads the signed-in user's record by UserID on every request into the
 * public field CurrentUser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio.User
{
    public class Index : UserBasePage
    {
        public Model.User CurrentUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            BLL.User bllU = new BLL.User();
            CurrentUser = bllU.GetModel(UserID);
        }
    }
}
