/*
 * Admin page for managing product categories: on first load it binds every category to a repeater,
 * and each repeater command deletes, updates or adds a category from the controls in its row.
 * Every command then clears the category cache, rebinds the list and raises a browser alert, so
 * the repeater shows the state after the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.Model;
using Belrolio.BLL;
using Belrolio.UI;

namespace Belrolio.Admin
{
    public class Class : AdminBasePage
    {
        protected Repeater Repeater1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                MyBind();
            }
        }


        private void MyBind()
        {
            BLL.ProductCategory bll = new BLL.ProductCategory();
            Repeater1.DataSource = bll.GetAllList();
            Repeater1.DataBind();
        } 

        /// <summary>
        /// CommandArgument picks the action. "1" deletes the row whose lblCategoryID holds the ID.
        /// "0" updates that row from its text boxes and check box. Any other value adds a new
        /// category under an ID from GetNewID.
        /// </summary>
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string sID = "0";
            int i = 0;
            BLL.ProductCategory bll = new BLL.ProductCategory();
            if (e.CommandArgument.ToString() == "1")
            {
                sID = ((e.Item.FindControl("lblCategoryID") as Label).Text);
                // A non-numeric ID label parses to 0, and that 0 is what gets passed on.
                int.TryParse(sID, out i);
                bll.Delete(i);
            }
            else
            {
                string sName = ((e.Item.FindControl("txtCategoryName") as TextBox).Text);
                string sDescription = ((e.Item.FindControl("txtDescription") as TextBox).Text);
                bool isVis = ((e.Item.FindControl("cbIsVisible") as CheckBox).Checked);
                string orderid = ((e.Item.FindControl("txtOrderID") as TextBox).Text);

                int iOrderId = 0;
                // Order text that is empty or not numeric becomes 0.
                int.TryParse(orderid, out iOrderId);
                Model.ProductCategory m = new Model.ProductCategory();
                m.CategoryName = sName;
                m.Description = sDescription;
                m.IsVisible = isVis;
                m.OrderId = iOrderId;

                if (e.CommandArgument.ToString() == "0")
                {
                    sID = ((e.Item.FindControl("lblCategoryID") as Label).Text);
                    int.TryParse(sID, out i);

                    m.CategoryID = i;
                    bll.Update(m);
                }
                else
                {
                    m.CategoryID = bll.GetNewID();
                    bll.Add(m);
                }
            }
            // Runs after delete, update and add alike, before the rebind reads the list again.
            bll.ClearCache();
            MyBind();
            ClientScript.RegisterStartupScript(this.GetType(), "saved", "alert('ok');", true);
        }
    }
}
