/*
 * Loads the signed-in user's record on every page load and exposes it as a public field for the
 * page markup to read, using the user ID supplied by UserBasePage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.Config;
using Belrolio.UI;
using Belrolio.BLL;

namespace Belrolio.User
{
    public class Index : UserBasePage
    {
        /// <summary>
        /// Assigned only in Page_Load.
        /// </summary>
        public Model.User CurrentUser;
        protected void Page_Load(object sender, EventArgs e)
        {
            Belrolio.BLL.Users bll = new Belrolio.BLL.Users();
            CurrentUser = bll.GetModel(this.UserID);
        }
    }
}
