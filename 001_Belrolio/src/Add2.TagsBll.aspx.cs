/*
 * Runs the form for posting a purchase request. On first load it renders the system tags as
 * checkboxes. On submit it validates the price, reserves a product ID and builds pipe-joined tag
 * ID and name lists. It then saves a product marked IsAsk with status -1, pending review. Unlike
 * the sell form, it uploads no image and leaves the form encoding unchanged. The ID is reserved
 * first because the tag records and PathURL are keyed on it. With Global.IsUnion set, the model is
 * also passed to ServerAdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Belrolio.Model;
using Belrolio.Common;
using Belrolio.UI;

namespace Belrolio
{
    public class Add2 : Belrolio.UI.BasePage
    {
        /// <summary>
        /// Control fields the page markup fills by matching ID; removing or renaming one breaks the
        /// binding to the markup.
        /// </summary>
        protected TextBox txtTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList ddlCategory;
        protected TextBox txtURL;
        protected Label lblSysTags;
        protected TextBox txtTags;
        protected TextBox txtPrice;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtQQ;
        protected TextBox txtMail;
        protected TextBox txtTel;
        protected Button btnAdd;
        protected ObjectDataSource ObjectDataSource1;
        /// <summary>
        /// Used only by Page_Load to read the tag list.
        /// </summary>
        Belrolio.BLL.Tags bllTags = new Belrolio.BLL.Tags();
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int priceValue;
            // Validated before any other work so that int.Parse of the price further down cannot
            // throw. A non-integer price only raises a client alert.
            if (!int.TryParse(this.txtPrice.Text, out priceValue))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
                return;
            }
            BLL.Product bll = new BLL.Product();
            BLL.ProductTags pt = new BLL.ProductTags();
            // Reserved before the tags are stored, because pt.Add and GetPath both take this ID.
            int productid = bll.GetNewID();
            string title = txtTitle.Text;
            string classid = this.ddlCategory.SelectedValue;
            string url = this.txtURL.Text;
            // Read from the raw request, not a server control, so it may be null if the field was
            // not posted.
            string desc = Request["description"];

            string price = this.txtPrice.Text;
            string qq = this.txtQQ.Text;
            string tel = this.txtTel.Text;
            string mail = this.txtMail.Text;

            string tagids = "";
            string tagnames = "";

            string[] sys = null;
            //系统标签
            if (Request.Form["SysTags"] != null)
            {
                string strsys = Request.Form["SysTags"];
                // The checked boxes arrive comma-joined, each as "id|name". For example,
                // "3|PHP,7|Game" gives tagids "3|7|" and tagnames "PHP|Game|".
                sys = strsys.Split(',');
                foreach (string s in sys)
                {
                    string[] temp = s.Split('|');
                    tagids += temp[0] + "|";
                    tagnames += temp[1] + "|";
                }
            }
            //自定义标签
            string strTagNames = this.txtTags.Text.Trim();
            string[] arrTag = strTagNames.Split(' ');
            foreach (string s in arrTag)
            {
                // Empty pieces from repeated spaces are skipped. Every custom tag gets ID 0, so
                // "foo bar" adds "0|0|" and "foo|bar|".
                if (!string.IsNullOrEmpty(s))
                {
                    tagids += "0|";
                    tagnames += s + "|";
                }
            }

            // Removes the trailing separator from both lists. With no tags chosen, both stay
            // empty.
            if (tagids.EndsWith("|")) tagids = tagids.Substring(0, tagids.Length - 1);
            if (tagnames.EndsWith("|")) tagnames = tagnames.Substring(0, tagnames.Length - 1);

            // The string returned by ProductTags.Add replaces tagids and is what the product
            // stores.
            tagids = pt.Add(tagids, tagnames,productid);

            Model.Product m = new Belrolio.Model.Product();


            m.Title = title;
            m.CategoryID = int.Parse(classid);
            m.DemoURL = url;
            m.Description = desc;
            // Already proven an integer by the TryParse check at the top.
            m.Price = int.Parse(price);
            // Stored as -1 so the request stays hidden until an administrator changes its status.
            m.Status = -1;
            m.QQ = qq;
            m.Tel = tel;
            m.EMail = mail;
            m.TagIDs = tagids;
            m.TagNames = tagnames;
            m.ProductID = productid;
            m.PathURL = Belrolio.BLL.Product.GetPath(productid);
            m.IP = Tools.GetIP();
            // Marks the record as a purchase request, which is the only difference in the model
            // from a sale listing besides the missing image.
            m.IsAsk = true;
            bll.Add(m);
            if (Global.IsUnion)
            {
                bll.ServerAdd(m);
            }
            // Tells the user the request awaits review, naming /Add2.aspx as the page to return
            // to.
            Tools.ShowMessage("您的求购信息已经添加成功，待管理员审核后才能显示！", "/Add2.aspx");
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                StringBuilder sb = new StringBuilder();
                // Only tags with tagstate=1 are offered.
                List<Tag> list = bllTags.GetModelList(0, "tagstate=1", "");
                string temp = "<input type=\"checkbox\" name=\"SysTags\" value=\"{0}|{1}\" id=\"SysCheck{2}\"/><label for=\"SysCheck{2}\">{3}</label>";

                for (int i = 0; i < list.Count; i++)
                {
                    Tag t = list[i];
                    // The loop index makes each checkbox id unique for its label. The tag name is
                    // attribute-encoded in the value and HTML-encoded in the label text.
                    sb.Append(string.Format(temp, t.TagID.ToString(), HttpUtility.HtmlAttributeEncode(t.TagName),i.ToString(), HttpUtility.HtmlEncode(t.TagName)));
                }

                lblSysTags.Text = sb.ToString();
            }
        }
    }
}
