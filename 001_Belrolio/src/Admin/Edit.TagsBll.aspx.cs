/*
 * Lets an administrator create or edit a product on one form. A numeric query string value i
 * switches the page to edit mode, in which the first load fills the controls from the stored
 * product; both modes render the system tag checkboxes. On submit, the handler validates the price
 * and merges new uploads with the image URLs and descriptions kept in the text boxes. It works out
 * the ask, sell type and free flags, builds the tag lists and stores the tags against the product
 * ID. It then adds or updates the product and writes or deletes its static page depending on its
 * status.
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
using Belrolio.BLL;
using System.Text;
using Belrolio.Model;
using Belrolio.UI;
using Belrolio.Common;

namespace Belrolio.Admin
{
    public class Edit : Belrolio.UI.AdminBasePage
    {
        /// <summary>
        /// Control fields the page markup fills by matching ID.
        /// </summary>
        protected TextBox txtTitle;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected DropDownList ddlCategory;
        protected RadioButtonList rblIsAsk;
        protected TextBox txtURL;
        protected Label lblSysTags;
        protected TextBox txtTags;
        protected TextBox txtImgURL;
        protected TextBox txtImgDesc;
        protected TextBox txtPrice;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected TextBox txtQQ;
        protected TextBox txtMail;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtTel;
        protected DropDownList ddlStatus;
        protected RadioButtonList rblSellType;
        protected RadioButtonList rblIsFree;
        protected Button btnAdd;
        protected ObjectDataSource ObjectDataSource1;
        BLL.Tags bllTags = new BLL.Tags();
        BLL.Product bll = new BLL.Product();
        /// <summary>
        /// Recomputed in Page_Load on every request, postbacks included, so btnAdd_Click sees the
        /// same mode the form was opened in.
        /// </summary>
        public bool isAdd = true;
        /// <summary>
        /// Product ID from query string i; it stays 0 in add mode.
        /// </summary>
        private int id = 0;
        /// <summary>
        /// In add mode, this fresh object is the one filled and saved. In edit mode, it is replaced
        /// by the stored product both on first load and on submit.
        /// </summary>
        public Model.Product model = new Model.Product();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric i keeps the page in add mode.
            if (int.TryParse(Request.QueryString["i"], out id))
            {
                isAdd = false;
            }
            if (!IsPostBack)
            {
                // Multipart encoding lets the form carry the file upload read by FileUpload.Save
                // on submit.
                Form.Enctype = "multipart/form-data";
                if (isAdd == false)//修改
                {
                    model = bll.GetModel(id);
                    // If no product has that ID, the controls are simply left empty.
                    if (model != null)
                    {
                        txtTitle.Text = model.Title;
                        ddlCategory.SelectedValue = model.CategoryID.ToString();
                        txtURL.Text = model.DemoURL;
                        txtPrice.Text = model.Price.ToString();
                        txtQQ.Text = model.QQ;
                        txtTel.Text = model.Tel;
                        txtMail.Text = model.EMail;
                        // Stored names are pipe-joined and are shown space-separated in the custom
                        // tag box. "PHP|Game" appears as "PHP Game", which the submit handler
                        // splits on spaces again.
                        txtTags.Text = model.TagNames.Replace("|", " ");
                        ddlStatus.SelectedValue = model.Status.ToString();
                        txtImgURL.Text = model.ImgURL;
                        txtImgDesc.Text = model.ImgDesc;
                        // The radio lists use "1" and "0" for true and false, which matches how
                        // btnAdd_Click reads them back.
                        rblIsAsk.SelectedValue = model.IsAsk ? "1" : "0";
                        rblSellType.SelectedValue = model.SellType.ToString();//出售方式
                        rblIsFree.SelectedValue = model.IsFree?"1":"0";
                    }
                }
                StringBuilder sb = new StringBuilder();
                // Only tags with tagstate=1 become checkboxes, in both add and edit mode.
                List<Tag> list = bllTags.GetModelList(0, "tagstate=1", "");
                string temp = "<input type=\"checkbox\" name=\"SysTags\" value=\"{0}|{1}\" id=\"SysCheck{2}\"/><label for=\"SysCheck{2}\">{3}</label>";
                for (int i = 0; i < list.Count; i++)
                {
                    Tag t = list[i];
                    // The index keeps each checkbox id unique for its label, and the name is
                    // encoded separately for the attribute and for the label text.
                    sb.Append(string.Format(temp, t.TagID.ToString(), HttpUtility.HtmlAttributeEncode(t.TagName), i.ToString(), HttpUtility.HtmlEncode(t.TagName)));
                }
                lblSysTags.Text = sb.ToString();

            }
        }

        //添加
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int priceValue;
            // Checked before anything else so that int.Parse of the price later cannot throw.
            if (!int.TryParse(this.txtPrice.Text, out priceValue))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
                return;
            }

            string rtnDescription = "";
            ProductTags pt = new ProductTags();

            // Images uploaded in this request come first; the URLs already listed in txtImgURL are
            // appended after them.
            string imgurl = Belrolio.UI.FileUpload.Save(out rtnDescription);
            string strhidImg = txtImgURL.Text.Trim();
            string[] img = strhidImg.Split('|');
            string strhidImgDesc = txtImgDesc.Text.Trim();
            string[] imgDesc = strhidImgDesc.Split('|');
            // Kept images are merged only when the URL and description lists have the same number
            // of entries. "a.jpg|b.jpg" with "x|y" appends both pairs, while "a.jpg|b.jpg" with
            // "x" appends neither.
            if (img.Length != 0 && img.Length == imgDesc.Length)
            {
                for (int i = 0; i < img.Length; i++)
                {
                    // An empty URL entry is dropped together with its description, which keeps the
                    // two lists aligned.
                    if (!string.IsNullOrEmpty(img[i]))
                    {
                        imgurl += img[i] + "|";
                        rtnDescription += imgDesc[i] + "|";
                    }
                }
            }
            
            // Removes the trailing separators left by the merge loop.
            if (imgurl.EndsWith("|"))
            {
                imgurl = imgurl.Substring(0, imgurl.Length - 1);
            }
            if (rtnDescription.EndsWith("|"))
            {
                rtnDescription = rtnDescription.Substring(0, rtnDescription.Length - 1);
            }
            //更新是否求购
            bool isAsk = rblIsAsk.SelectedValue == "1" ? true : false;

            //付费
            int sellType = 0;
            // Sell type 1 needs both the radio choice "1" and a non-empty posted download URL.
            // Without a URL, it stays 0 whatever was chosen.
            if (rblSellType.SelectedValue == "1" && !string.IsNullOrEmpty(Request.Form["txtDownURL"]))
            {
                sellType = 1;
            }

            //免费
            bool isFree = false;
            // Free follows the same rule: it is set only when a download URL was also posted.
            if (rblIsFree.SelectedValue == "1" && !string.IsNullOrEmpty(Request.Form["txtDownURL"]))
            {
                isFree = true;
            }
            string title = txtTitle.Text;
            string classid = this.ddlCategory.SelectedValue;
            string url = this.txtURL.Text;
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
                sys = strsys.Split(',');
                foreach(string s in sys)
                {
                    string[] temp = s.Split('|');
                    tagids += temp[0] + "|";
                    tagnames += temp[1] + "|";
                }
            }
            //自定义标签
            string strTagNames = txtTags.Text.Trim();
            string[] arrTag = strTagNames.Split(' ');
            foreach(string s in arrTag)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    tagids += "0|";
                    tagnames += s + "|";
                }
            }

            if (tagids.EndsWith("|")) tagids = tagids.Substring(0, tagids.Length - 1);
            if (tagnames.EndsWith("|")) tagnames = tagnames.Substring(0, tagnames.Length - 1);
            // In edit mode, the product is reloaded so that fields this form does not touch keep
            // their stored values. In add mode, the fresh model takes a new ID here, before the
            // tags are stored under it.
            if (isAdd==false)
            {
                model = bll.GetModel(id);
            }
            else model.ProductID = bll.GetNewID();
            // Stores the tags for this product ID. The returned string replaces tagids and is what
            // the model saves.
            tagids = pt.Add(tagids, tagnames,model.ProductID);

            model.Title = title;
            model.CategoryID = int.Parse(classid);
            model.ImgURL = imgurl;
            model.DemoURL = url;
            model.Description = desc;
            model.Price = int.Parse(price);
            // Unlike the public forms, which always save -1, the administrator picks the status
            // here.
            model.Status = int.Parse(this.ddlStatus.SelectedValue);
            model.QQ = qq;
            model.Tel = tel;
            model.EMail = mail;
            model.ImgDesc = rtnDescription;
            model.TagIDs = tagids;
            model.TagNames = tagnames;
            // Set on every save, adds and edits alike.
            model.UpdateTime = DateTime.Now;
            // Taken from the raw form field, so it is null when the field was not posted.
            model.DownURL = Request.Form["txtDownURL"];
            model.IsAsk = isAsk;
            model.SellType = sellType;
            model.IsFree = isFree;
            // Only new products get a computed PathURL, the fixed user name and, in union mode, a
            // ServerAdd call. Edits keep the PathURL and user name loaded from storage.
            if (isAdd)//添加
            {
                model.PathURL = BLL.Product.GetPath(model.ProductID);
                model.UserName = "源码王";
                bll.Add(model);
                if (Global.IsUnion)
                {
                    bll.ServerAdd(model);
                }
            }
            else//修改
            {
                bll.Update(model);
            }

            //保存静态
            if (model.Status > -1)
            {
                // Any status above -1 regenerates the static detail page with the saved data.
                // Status -1 deletes it, so a hidden product is left without a page.
                BLL.Product.SaveStatic(model.ProductID);
            }
            else
            {
                BLL.Product.DelStatic(model.ProductID);
            }


            // Sends the administrator on to /Admin/list.aspx after either an add or an edit.
            Tools.ShowMessage("操作成功，正在转向源码列表页面！", "/Admin/list.aspx");
        }
    }
}
