/*
 * Runs the public form for submitting a source-code listing for sale. On first load it renders the
 * system tags as checkboxes. On submit it validates the price, reserves a new product ID, saves
 * the uploaded title image and builds pipe-joined tag ID and tag name lists. It then stores the
 * product with status -1 so it stays hidden until approved. The ID is reserved before anything
 * else because the tag records and the static path are both keyed on it. When Global.IsUnion is
 * set, the same model is also passed to ServerAdd.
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
    public partial class Add : Belrolio.UI.BasePage
    {
        /// <summary>
        /// Tag business object used only by Page_Load to read the tag list.
        /// </summary>
        BLL.Tags bllTags = new BLL.Tags();
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int priceValue;
            // Checked first so the later int.Parse of the same text cannot throw. On failure a
            // client alert is registered and nothing is read or saved.
            if (!int.TryParse(this.txtPrice.Text, out priceValue))
            {
                ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
                return;
            }
            string FileRemark = null;
            Belrolio.BLL.Product bll = new BLL.Product();
            Belrolio.BLL.ProductTags BllProTag = new BLL.ProductTags();

            //提前获取源码ID，以便批量操作
            int id = bll.GetNewID();

            //获取源码标题图片
            string Imgfile = UI.FileUpload.Save(out FileRemark);

            //获取文本内容
            string p_title = this.txtTitle.Text;
            string p_categoryid = this.ddlCategory.SelectedValue;
            string p_url = this.txtURL.Text;
            // Taken from the raw request rather than a server control, so it is whatever the
            // client posted under that name, or null if nothing was posted.
            string p_description = Request["description"];
            string p_price = this.txtPrice.Text;
            string p_qq = this.txtQQ.Text;
            string p_tel = this.txtTel.Text;
            string p_email = this.txtMail.Text;

            //标签编辑（标签动态，标签内容必须保存在数据库表ProTag中）
            //获取系统标签
            string tid = "", tn = "";
            string[] arrtag = null;
            // Each checked box posts its value as "id|name", and several checked boxes arrive
            // joined by commas. For example, "3|PHP,7|Game" gives tid "3|7|" and tn "PHP|Game|".
            if (Request.Form["SysTags"] != null)
            {
                arrtag = Request.Form["SysTags"].Split(new char[] { ',' });
                foreach (string x in arrtag)
                {
                    string[] y = x.Split(new char[] { '|' });
                    tid += y[0] + "|";
                    tn += y[1] + "|";
                }
            }
            //获取自定义标签
            foreach (string x in txtTags.Text.Trim().Split(new char[] { ' ' }))
            {
                // Custom tags are separated by spaces, and empty pieces from repeated spaces are
                // skipped. Each custom tag gets ID 0, so "foo bar" appends "0|0|" to tid and
                // "foo|bar|" to tn.
                if (!string.IsNullOrEmpty(x))
                {
                    tid += "0|";
                    tn += x + "|";
                }
            }
            //去[|]
            if (tid.EndsWith("|")) tid = tid.Substring(0, tid.Length - 1);
            // Drops the trailing separator so both lists hold exactly one entry per tag. With no
            // tags at all, both strings stay empty.
            if (tn.EndsWith("|")) tn = tn.Substring(0, tn.Length - 1);

            //创建标签对应表ProTag，获取ID
            tid = BllProTag.Add(tid, tn, id);

            //===================所有数据已经预备完毕======================

            Belrolio.Model.Product p = new Model.Product();

            p.Title = p_title;
            p.CategoryID = int.Parse(p_categoryid);
            p.ImgURL = Imgfile;
            p.DemoURL = p_url;
            p.Description = p_description;
            // Cannot throw here because the same text already passed TryParse at the top of the
            // handler.
            p.Price = int.Parse(p_price);
            p.Status = -1;  //源码状态码为-1，等审核通过后，再设置其为正常状态
            p.QQ = p_qq;
            p.Tel = p_tel;
            p.EMail = p_email;
            p.ImgDesc = FileRemark;

            // tid at this point is the string returned by ProductTags.Add, not the one assembled
            // from the form.
            p.TagIDs = tid;
            p.TagNames = tn;
            p.ProductID = id;

            // The static page path is derived from the reserved ID, so GetNewID must run before
            // this.
            p.PathURL = Belrolio.BLL.Product.GetPath(id);
            p.IP = Common.Tools.GetIP();

            //添加到商品信息表中
            bll.Add(p);
            // The listing is first stored locally and then, only in union mode, also sent on
            // through ServerAdd.
            if (Belrolio.Global.IsUnion)
            {
                //上传到官方服务器
                bll.ServerAdd(p);
            }
            // Reports that the listing awaits review, with /Add.aspx as the target page.
            Belrolio.Common.Tools.ShowMessage("您的源码交易信息已经添加成功，待管理员审核后才能显示！", "/Add.aspx");


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on first load. A postback reuses the markup already sent, so the tag list
            // is not rebuilt.
            if (!IsPostBack)
            {
                //在代码中为form赋值
                Form.Enctype = "multipart/form-data";

                //绑定系统标签
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                // Only tags with tagstate=1 are rendered.
                List<Tag> list = bllTags.GetModelList(0, "tagstate=1", "");
                // The value carries both ID and name so the submit handler can recover them
                // without a lookup. The loop index fills {2}, giving each checkbox a unique id for
                // its label.
                string tag = "<input type=\"checkbox\" name=\"SysTags\" value=\"{0}|{1}\" id=\"SysCheck{2}\"/><label for=\"SysCheck{2}\">{3}</label>";
                for (int i = 0; i < list.Count; i++)
                {
                    Tag t = list[i];
                    // The name is attribute-encoded inside the value and HTML-encoded as the label
                    // text, so quotes or angle brackets in a tag name do not break the markup.
                    str.Append(string.Format(tag, t.TagID.ToString(), HttpUtility.HtmlAttributeEncode(t.TagName), i.ToString(), HttpUtility.HtmlEncode(t.TagName)));
                }
                lblSysTags.Text = str.ToString();
            }
        }
    }
}
