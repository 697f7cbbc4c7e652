/*
 * Admin page that lists tags twenty per page and lets an administrator add or delete them.
 * Page_Load binds the list on first load, and Button1_Click saves a new tag from the add row.
 * Repeater1_ItemCommand either deletes a tag together with its product links or reveals the add
 * row. Every change ends with MyBind, so the list always shows the stored state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio.Admin
{
    public class Tags : Belrolio.UI.AdminBasePage
    {
        protected Repeater Repeater1;
        protected HtmlTableRow trAdd;
        protected TextBox txtTagName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RadioButtonList rblState;
        protected Button Button1;
        private int p = 1;
        public string PageStr;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);
                // No filter or query fragment is passed, so the pager base is just 'Tags.aspx?'.
                MyBind("", "", "");
            }
        }
        private void MyBind(string strWhere, string strPage, string strOrder)
        {
                // Strips a trailing '&'. Callers here always pass an empty string.
                if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);

            BLL.Tags bll = new BLL.Tags();
            this.Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            PageStr = Belrolio.Common.Tools.PageStr(20, p, bll.GetCount(strWhere), "Tags.aspx?" + strPage);
            this.Repeater1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Model.Tag model = new Belrolio.Model.Tag();
            BLL.Tags bll = new BLL.Tags();
            // Tag IDs come from GetNewID and are set on the model before Add.
            model.TagID = bll.GetNewID();
            model.TagName = txtTagName.Text.Trim();
            // int.Parse throws when no state option is selected.
            model.TagState = int.Parse(rblState.SelectedValue);
            bll.Add(model);
            this.MyBind("", "", "");
            
            // The list is rebound before the add row is hidden, so the refreshed list shows with
            // the form closed, and the alert confirms the save.
            trAdd.Visible = false;
            ClientScript.RegisterStartupScript(this.GetType(), "tagAdded", "alert('ok');", true);
        }
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string op = e.CommandArgument.ToString();
            // Command argument 1 means delete; every other argument opens the add row.
            if (op == "1")
            {
                BLL.Tags bll = new BLL.Tags();
                string id = (e.Item.FindControl("Hidden1") as System.Web.UI.HtmlControls.HtmlInputHidden).Value;
                int tagid = 0;
                // A non-numeric hidden value leaves tagid at 0, and 0 is then passed to both
                // deletes.
                int.TryParse(id, out tagid);
                bll.Delete(tagid);
                BLL.ProductTags bllProductTag = new ProductTags();
                // Also removes the tag's links to products, so no product keeps pointing at the
                // deleted tag.
                bllProductTag.TagDelete(tagid);
                MyBind("", "", "");
            }
            else
            {
                this.trAdd.Visible = true;
            }
        }
    }
}
