/*
 * Handles posting a source-code sale listing. On first load, Page_Load renders one checkbox per
 * active system tag into lblSysTags and prefills the contact boxes from the signed-in user's
 * cached record. On submit, btnAdd_Click checks the price, reserves a product ID and saves the
 * uploaded file. It then merges the checked system tags with the typed tags into matching
 * pipe-separated ID and name strings and registers them through ProductTag. Finally it stores the
 * product as pending (Status -1) and, when Global.IsUnion is set, sends the same model through
 * ServerAdd.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Belrolio.BLL;
using Belrolio.Model;

namespace Belrolio
{
    public class Add : Belrolio.UI.BasePage
    {
        protected TextBox txtTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList ddlCategory;
        protected TextBox txtURL;
        protected Label lblSysTags;
        protected TextBox txtPrice;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtQQ;
        protected TextBox txtMail;
        protected TextBox txtTel;
        protected TextBox txtTags;
        protected Button btnAdd;
        protected ObjectDataSource ObjectDataSource1;
        /// <summary>
        /// Tag business object; only Page_Load uses it, to list the active system tags.
        /// </summary>
        private Belrolio.BLL.Tag bllTags = new BLL.Tag();

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int priceValue;
            // The price is checked before any ID is reserved or any file is saved, so a bad price
            // leaves nothing behind, and the int.Parse of the same text further down cannot throw.
            if (!int.TryParse(this.txtPrice.Text, out priceValue))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
                return;
            }
            Belrolio.BLL.Product bll = new BLL.Product();
            Belrolio.BLL.ProductTag bllProductTag = new BLL.ProductTag();

            // The ID is taken first because ProductTag.Add and GetPath both need it before the
            // product row exists.
            int productid = bll.GetNewID();

            string msg;
            // The returned path list becomes ImgURL and msg becomes ImgDesc. Show.ImgStr later
            // splits both on '|' and pairs them by index.
            string filename = Belrolio.UI.FileUpload.Save(out msg);

            string title = this.txtTitle.Text;
            string categoryID = this.ddlCategory.SelectedValue;
            string url = this.txtURL.Text;
            // The description comes straight from the request collection, not from a server
            // control.
            string description = Request["description"];
            string price = this.txtPrice.Text;
            string qq = this.txtQQ.Text;
            string tel = this.txtTel.Text;
            string email = this.txtMail.Text;

            //tags TagIDS TagNames 
            string TagIDS = "";
            string TagNames = "";

            //系统标签
            if (Request.Form["SysTags"] != null)
            {
                // Each checkbox value has the form "TagID|TagName", as built in Page_Load, and
                // checked values arrive joined by commas. For example, "3|PHP,7|Java" adds "3|7|"
                // to TagIDS and "PHP|Java|" to TagNames.
                string[] arrtag = Request.Form["SysTags"].Split(new char[] { ',' });
                foreach (string x in arrtag)
                {
                    string[] y = x.Split(new char[] { '|' });
                    TagIDS += y[0] + "|";
                    TagNames += y[1] + "|";
                }
            }
            string strTags = this.txtTags.Text.Trim();
            string[] aryTags = Global.TagsSplit(strTags);
            foreach (string s in aryTags)
            {
                // Blank and whitespace-only entries are dropped.
                if (!string.IsNullOrEmpty(s.Trim()))
                {
                    // Typed tags have no ID yet, so each one gets placeholder ID 0. Typing "asp"
                    // after the example above adds "0|" and "asp|".
                    TagIDS += "0|";
                    TagNames += s + "|";
                }
            }
            // The trailing pipe is removed so both strings hold the same number of '|'-separated
            // entries.
            if (TagIDS.EndsWith("|")) TagIDS = TagIDS.Substring(0, TagIDS.Length - 1);
            if (TagNames.EndsWith("|")) TagNames = TagNames.Substring(0, TagNames.Length - 1);
            // The return value of ProductTag.Add replaces TagIDS, and that result is what the
            // product stores next to TagNames.
            TagIDS = bllProductTag.Add(TagIDS, TagNames, productid);
            //tags TagIDS TagNames 

            Belrolio.Model.Product model = new Model.Product();

            model.Title = title;
            model.CategoryID = int.Parse(categoryID);
            model.ImgURL = filename;
            model.DemoURL = url;
            model.Description = description;
            model.Price = int.Parse(price);
            // -1 marks a listing as awaiting approval. Show hides such products from everyone but
            // admins, and the public lists filter on status>-1.
            model.Status = -1;
            model.QQ = qq;
            model.Tel = tel;
            model.EMail = email;
            model.ImgDesc = msg;
            model.TagIDs = TagIDS;
            model.TagNames = TagNames;
            model.ProductID = productid;
            model.PathURL = Belrolio.BLL.Product.GetPath(productid);
            model.IP = Common.Tools.GetIP();
            model.UserName = Belrolio.Global.UserName;
            //添加到本地库
            bll.Add(model);

            // The remote copy is made only after the local insert, and only when IsUnion is set.
            if (Global.IsUnion)
            {
                bll.ServerAdd(model);
            }

            // Shows the confirmation text and sends the browser back to a fresh Add.aspx.
            Common.Tools.ShowMessage("您的源码交易信息已经添加成功，待管理员审核后才能显示！", "/Add.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // multipart/form-data makes the browser send the file content that FileUpload.Save
                // reads on submit.
                Form.Enctype = "multipart/form-data";

                //绑定系统标签
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                List<Belrolio.Model.Tag> list = bllTags.GetList(0, "tagstate=1", "");
                // {0}|{1} is the value format that btnAdd_Click splits. {2}, the list index, gives
                // each checkbox a unique id for its label. The name is attribute-encoded in the
                // value and HTML-encoded in the label text.
                string tag = "<input type=\"checkbox\" name=\"SysTags\" value=\"{0}|{1}\" id=\"SysCheck{2}\"/><label for=\"SysCheck{2}\">{3}</label>";
                for (int i = 0; i < list.Count; i++)
                {
                    Belrolio.Model.Tag t = list[i];
                    str.Append(string.Format(tag, t.TagID.ToString(), HttpUtility.HtmlAttributeEncode(t.TagName), i.ToString(), HttpUtility.HtmlEncode(t.TagName)));
                }
                lblSysTags.Text = str.ToString();
                // A UserID of 0 means no signed-in user, so the contact boxes stay empty.
                if (Global.UserID != 0)
                {
                    //读取用户信息
                    Belrolio.BLL.User bllUser = new BLL.User();
                    Belrolio.Model.User modelUser = bllUser.GetModelByCache(Global.UserID, false);
                    this.txtQQ.Text = modelUser.QQ;
                    this.txtTel.Text = modelUser.Tel;
                    this.txtMail.Text = modelUser.Email;
                }
            }
        }
    }
}
