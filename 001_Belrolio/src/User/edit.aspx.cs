/*
 * Lets a logged-in user edit one of their own product listings, chosen by the numeric "i" query
 * value. The first load fetches the product, rejects it when it is missing (ProductID 0) or owned
 * by another user, and fills the form. It shows the pipe-separated tags with spaces instead. On
 * submit, the handler checks the price, reloads the product and repeats the ownership check. It
 * then merges newly uploaded images with the kept image URLs into pipe-separated strings and
 * rebuilds the tags through ProductTag.Add. Finally it saves every field with Status -1 so the
 * listing waits for review again.
 */
using System;
using Belrolio.BLL;
using Belrolio.Common;
using Belrolio.UI;

namespace Belrolio.User
{
    public partial class Edit : UserBasePage
    {
        /// <summary>
        /// model starts empty on each request and is refilled by GetModel on both the first load
        /// and the submit.
        /// </summary>
        private BLL.Product bll = new BLL.Product();
        private int id = 0;
        public Model.Product model=new Model.Product();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric "i" ends the response, so no product is looked up.
            if (!int.TryParse(Request.QueryString["i"], out id))
            {
                Response.End();
            }
            if (!IsPostBack)
            {
                // A multipart form encoding is needed for the file upload to post its files.
                Form.Enctype = "multipart/form-data";//解析表单编码
                model = bll.GetModel(id);
                if (model.ProductID == 0 || model.UserName != UserName)
                {
                    Tools.ShowMessage("该信息不属于您所有，您不能编辑！","/user/");
                }else
                {
                    //绑定数值
                    this.txtTitle.Text = model.Title;
                    this.ddlCategory.SelectedValue = model.CategoryID.ToString();
                    this.txtURL.Text = model.DemoURL;
                    this.txtPrice.Text = model.Price.ToString();
                    this.txtQQ.Text = model.QQ;
                    this.txtTel.Text = model.Tel;
                    this.txtMail.Text = model.EMail;
                    // Tags are stored joined by "|" and shown joined by spaces, which TagsSplit
                    // splits again on submit.
                    this.txtTags.Text = model.TagNames.Replace("|", " ");
                    this.txtImgURL.Text = model.ImgURL;
                    this.txtImgDesc.Text = model.ImgDesc;
                    
                    this.rblIsAsk.SelectedValue = model.IsAsk ? "1" : "0";
                }
                
            }
        }
        /// <summary>
        /// 修改信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int priceValue;
            // Checks the price first, so the int.Parse of the same text further down cannot fail.
            if (!int.TryParse(this.txtPrice.Text, out priceValue))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
                return;
            }
            string imgDesc = null;
            model = bll.GetModel(id);
            if (model.ProductID == 0 || model.UserName != UserName)
            {
                Tools.ShowMessage("该信息不属于您所有，您不能编辑！","/user/");
            }
            ProductTag tagbll = new ProductTag();

            string strFile = FileUpload.Save(out imgDesc);

            string[] imgUrls = txtImgURL.Text.Trim().Split('|');
            string[] imgDescs = txtImgDesc.Text.Trim().Split('|');
            // Kept images pair with descriptions only when the counts match: "a.jpg|b.jpg" with
            // "x|y" appends "a.jpg|b.jpg|" and "x|y|". A count mismatch drops all kept images.
            if (imgUrls.Length != 0 && imgUrls.Length == imgDescs.Length)
            {
                for (int i = 0; i < imgUrls.Length; i++)
                {
                    // An empty URL entry, such as one from a blank box, adds neither a URL nor a
                    // description.
                    if (!string.IsNullOrEmpty(imgUrls[i]))
                    {
                        strFile += imgUrls[i] + "|";
                        imgDesc += imgDescs[i] + "|";
                    }
                }
            }
            if (strFile.EndsWith("|")) strFile = strFile.Substring(0, strFile.Length - 1);
            if (imgDesc.EndsWith("|")) imgDesc = imgDesc.Substring(0, imgDesc.Length - 1);
            
            //资源
            bool IsAsk = rblIsAsk.SelectedValue == "1" ? true : false;
            int sellType = 0;
            // Repeated separators produce empty entries, and the loop below skips them.
            string[] strTags = Global.TagsSplit(this.txtTags.Text.Trim());

            // 设置tagIDs val 为 0
            string tagidsval = "";
            string tagnamesval = "";
            foreach (string stag in strTags)
            {
                if (!string.IsNullOrEmpty(stag))
                {
                    // Each tag gets a placeholder ID of 0: "web asp" gives "0|0" and "web|asp".
                    // ProductTag.Add returns the ID string that is stored.
                    tagidsval = tagidsval + "0|";
                    tagnamesval = tagnamesval + stag + "|";
                }
            }

            if (tagidsval.EndsWith("|")) tagidsval = tagidsval.Substring(0, tagidsval.Length - 1);
            if (tagnamesval.EndsWith("|")) tagnamesval = tagnamesval.Substring(0, tagnamesval.Length - 1);

            tagidsval = tagbll.Add(tagidsval, tagnamesval,model.ProductID);
                        
            model.Title = this.txtTitle.Text;
            model.CategoryID = int.Parse(this.ddlCategory.SelectedValue);
            model.ImgURL = strFile;
            model.DemoURL=this.txtURL.Text;
            // The description is read from the raw posted field "description", not from a server
            // control.
            model.Description=Request["description"];
            model.Price =int.Parse(this.txtPrice.Text);
            model.QQ=this.txtQQ.Text;
            model.Tel = this.txtTel.Text;
            model.EMail = this.txtMail.Text;
            model.ImgDesc = imgDesc;
            model.TagIDs = tagidsval;
            model.TagNames = tagnamesval;
            model.UpdateTime = DateTime.Now;
            // The download URL comes from the posted field "txtDownURL", which has no server
            // control in this class.
            model.DownURL = Request.Form["txtDownURL"];
            model.IsAsk = IsAsk;
            model.SellType = sellType;
            model.Status = -1;//重新等待审核
            bll.Update(model);
            Tools.ShowMessage("修改信息成功，请等待审核！", "/user/list.aspx");
        }
    }
}
