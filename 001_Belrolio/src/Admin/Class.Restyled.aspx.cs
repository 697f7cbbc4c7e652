/*
 * Lets an administrator list, delete, update and add product categories through one repeater.
 * Every row command is routed by its CommandArgument: "1" deletes the row's category, "0" updates
 * it from the row's editors, and any other value adds a new category under a freshly reserved ID.
 * After any command, the category cache is cleared, the repeater is rebound, and a client alert
 * confirms the save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.UI;
using Belrolio.BLL;
using Belrolio.Model;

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
        /// <summary>
        /// Binds every category returned by GetAllList, with no paging or filter.
        /// </summary>
        private void MyBind()
        {
            Belrolio.BLL.ProductCategory bll = new Belrolio.BLL.ProductCategory();
            Repeater1.DataSource = bll.GetAllList();
            Repeater1.DataBind();
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string categoryid = "0";
            int intID = 0;
            Belrolio.BLL.ProductCategory bll = new Belrolio.BLL.ProductCategory();
            // The ID comes from the row's label text. If that text is not numeric, TryParse leaves
            // intID at 0 and Delete(0) is still called.
            if (e.CommandArgument.ToString() == "1")
            {//删除
                categoryid = (e.Item.FindControl("lblCategoryID") as Label).Text.Trim();
                int.TryParse(categoryid, out intID);
                bll.Delete(intID);
            }
            else
            {//更新数据
                // Every non-delete item, including the one used for adding, must contain controls
                // with these IDs, or the cast result is null and reading it throws.
                string strCategoryName = (e.Item.FindControl("txtCategoryName") as TextBox).Text;
                string description = (e.Item.FindControl("txtDescription") as TextBox).Text;
                bool isVisible = (e.Item.FindControl("cbIsVisible") as CheckBox).Checked;
                string orderid = (e.Item.FindControl("txtOrderID") as TextBox).Text;
                int intOrderID = 0;
                // A blank or non-numeric order leaves OrderId at 0.
                int.TryParse(orderid, out intOrderID);

                Belrolio.Model.ProductCategory m = new Belrolio.Model.ProductCategory();
                m.CategoryName = strCategoryName;
                m.Description = description;
                m.IsVisible = isVisible;
                m.OrderId = intOrderID;

                // Only "0" updates an existing row by its label ID. Every other non-delete
                // argument falls through to add.
                if (e.CommandArgument.ToString() == "0") //update
                {
                    categoryid = (e.Item.FindControl("lblCategoryID") as Label).Text.Trim();
                    int.TryParse(categoryid, out intID);
                    m.CategoryID = intID;
                    bll.Update(m);
                }
                else//add
                {
                    // The new category takes the next ID from GetNewID instead of any ID shown in
                    // the row.
                    m.CategoryID = bll.GetNewID();
                    bll.Add(m);
                }
            }
            // Runs after deletes, updates and adds alike, so the cache is cleared before MyBind
            // reads the categories again.
            bll.ClearCache();
            MyBind();
            ClientScript.RegisterStartupScript(this.GetType(), "saved", "alert('ok');", true);
        }
    }
}
