/*
 * Admin page for managing tags. The list is paged twenty at a time through MyBind. A repeater
 * command either deletes a tag, along with its product links, or reveals the hidden add-row.
 * Button1_Click saves a new tag with the chosen state, rebinds the list and hides the add-row
 * again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Model;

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

        /// <summary>
        /// On a first load, p holds the page number from the query string. A missing or non-numeric
        /// value makes TryParse set it to 0, not 1. On postbacks it is not read again, so rebinds
        /// use 1.
        /// </summary>
        private int p = 1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int.TryParse(Request.QueryString["p"], out p);

                MyBind("", "", "");
            }
        }

        private void MyBind(string strWhere, string strPage, string strOrder)
        {
            // The trailing '&' is trimmed so the pager links are "Tags.aspx?" followed by the
            // carried query.
            if (strPage.EndsWith("&")) strPage = strPage.Substring(0, strPage.Length - 1);
            Belrolio.BLL.Tag bll = new BLL.Tag();
            // The page size is 20, and GetCount uses the same filter, so the page count matches
            // the rows shown.
            Repeater1.DataSource = bll.GetList(20, p, strWhere, strOrder);
            PageStr = Common.Tools.PageStr(20, p, bll.GetCount(strWhere), "Tags.aspx?" + strPage);
            Repeater1.DataBind();
        }

        public string PageStr;

        protected void Button1_Click(object sender, EventArgs e)
        {
            Belrolio.Model.Tag tag = new Model.Tag();
            Belrolio.BLL.Tag bll = new BLL.Tag();
            // The ID comes from GetNewID before insertion.
            tag.TagID = bll.GetNewID();
            tag.TagName = txtTagName.Text.Trim();
            // TagState 1 is what the posting pages select as system tags (tagstate=1).
            tag.TagState = int.Parse(rblState.SelectedValue);

            bll.Add(tag);

            MyBind("", "", "");
            // The add-row stays hidden until a non-delete repeater command shows it again.
            trAdd.Visible = false;
            ClientScript.RegisterStartupScript(this.GetType(), "tagAdded", "alert('ok');", true);
      
        }
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string cmdAry = e.CommandArgument.ToString();
            // CommandArgument "1" deletes the tag. Any other value only opens the add-row.
            if (cmdAry == "1")//删除
            {
                Belrolio.BLL.Tag bll = new BLL.Tag();
                string tagid = (e.Item.FindControl("Hidden1") as HtmlInputHidden).Value;
                int id = 0;
                // A non-numeric hidden value leaves id at 0.
                int.TryParse(tagid, out id);
                bll.Delete(id);

                Belrolio.BLL.ProductTag bllProductTag = new BLL.ProductTag();
                // After the tag itself is removed, its links to products are removed by tag ID.
                bllProductTag.TagDelete(id);
                MyBind("", "", "");
            }
            else
            { 
                this.trAdd.Visible = true;
            }
        }
    }
}
