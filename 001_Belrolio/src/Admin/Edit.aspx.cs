/*
 * Back-office page that creates or updates one product record. Page_Load chooses add or edit from
 * the numeric "i" query value. On first load it fills the form from the stored product and renders
 * every active system tag as a checkbox whose value packs "TagID|TagName". btnAdd_Click merges the
 * uploaded and typed image lists and gathers the checked and typed tags. It then saves the product
 * through the BLL and rebuilds or removes the product's static page depending on Status. The id
 * and isAdd fields set in Page_Load are read again by the click handler, so Page_Load must run
 * first on every request, postbacks included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Common;
using System.Text;
namespace Belrolio.Admin
{
	public partial class Edit : Belrolio.UI.AdminBasePage
	{
		private Belrolio.BLL.Tag bllTags = new BLL.Tag();

		private Belrolio.BLL.Product bll = new Belrolio.BLL.Product();
		/// <summary>
		/// Stays true unless "i" parses as an integer; both Page_Load and btnAdd_Click branch on
		/// it.
		/// </summary>
		public bool isAdd = true; //是否为添加资讯
		private int id = 0;
		/// <summary>
		/// In edit mode this instance is replaced by the stored product; in add mode it is filled
		/// in place and gets its ID from GetNewID.
		/// </summary>
		public Belrolio.Model.Product model = new Belrolio.Model.Product();
		protected void Page_Load(object sender, EventArgs e)
		{
			// Parsed outside the IsPostBack check so that id and isAdd are also right during the
			// postback that runs btnAdd_Click; an "i" of "abc" leaves id 0 and isAdd true.
			if (int.TryParse(Request.QueryString["i"], out id))
			{
				isAdd = false;
			}

			if (!IsPostBack)
			{
				// Multipart encoding is needed for file inputs in this form to post their content.
				Form.Enctype = "multipart/form-data";
				if (!isAdd)
				{
					model = bll.GetModel(id);
					// A ProductID of 0 is treated as no match, and the form fields are then left
					// blank.
					if (model.ProductID != 0)
					{
						txtTitle.Text = model.Title;
						ddlCategory.SelectedValue = model.CategoryID.ToString();

						txtURL.Text = model.DemoURL;

						txtPrice.Text = model.Price.ToString();

						txtQQ.Text = model.QQ;
						txtTel.Text = model.Tel;
						txtMail.Text = model.EMail;

						// Tags are stored joined by '|' and shown space-separated, so "a|b"
						// appears as "a b"; the save path splits this text again with
						// Global.TagsSplit.
						txtTags.Text = model.TagNames.Replace("|", " ");//用空格填充分隔符
						ddlStatus.SelectedValue = model.Status.ToString();
						txtImgURL.Text = model.ImgURL;
						txtImgDesc.Text = model.ImgDesc;
						rblIsAsk.SelectedValue = model.IsAsk ? "1" : "0";
						rblSellType.SelectedValue = model.SellType.ToString();
						rblIsFree.SelectedValue = model.IsFree ? "1" : "0";
					}
				}

				//绑定系统里的标签
				StringBuilder sb = new StringBuilder();
				IList<Belrolio.Model.Tag> tagList = bllTags.GetList(0, "tagstate=1", "");
				// btnAdd_Click splits each checkbox value apart again. The name is
				// attribute-encoded in the value and HTML-encoded in the label, and the loop index
				// keeps each id/for pair unique; tag 5 "asp" at index 0 gives value "5|asp" and id
				// "SysCheck0".
				string temp = "<input type=\"checkbox\" name=\"SysTags\" value=\"{0}|{1}\" id=\"SysCheck{2}\"/><label for=\"SysCheck{2}\">{3}</label>";
				for (int i = 0; i < tagList.Count; i++)
				{
					Belrolio.Model.Tag t = tagList[i];
					sb.Append(string.Format(temp, t.TagID.ToString(), HttpUtility.HtmlAttributeEncode(t.TagName), i.ToString(), HttpUtility.HtmlEncode(t.TagName)));
				}
				lblSysTags.Text = sb.ToString();
			}
		}

		protected void btnAdd_Click(object sender, EventArgs e)
		{
			int priceValue;
			// A price of "12.5" or an empty box shows an alert and returns before any upload or
			// save.
			if (!int.TryParse(this.txtPrice.Text, out priceValue))
			{
				ClientScript.RegisterStartupScript(this.GetType(), "price", "alert('价格请填写整数！');", true);
				return;
			}
			string FileAddress, rtnDescription;

			Belrolio.BLL.ProductTag bllPT = new Belrolio.BLL.ProductTag();

			// The results of FileUpload.Save start both lists, and any typed image URLs are
			// appended after them.
			FileAddress = Belrolio.UI.FileUpload.Save(out rtnDescription);
			string[] picsURL = txtImgURL.Text.Trim().Split(new char[] { '|' });
			string[] description = txtImgDesc.Text.Trim().Split(new char[] { '|' });
			// Typed images are used only when both lists have the same number of pieces; URLs
			// "a.jpg||b.jpg" with descriptions "x|y|z" add "a.jpg|b.jpg|" and "x|z|", because an
			// empty URL drops its description too.
			if (picsURL.Length != 0 && picsURL.Length == description.Length)
			{
				for (int i = 0; i < picsURL.Length; i++)
				{
					if (!string.IsNullOrEmpty(picsURL[i]))
					{
						FileAddress += picsURL[i] + "|";
						rtnDescription += description[i] + "|";
					}
				}
			}
			if (FileAddress.EndsWith("|"))
			{
				FileAddress = FileAddress.Substring(0, FileAddress.Length - 1);
			}
			if (rtnDescription.EndsWith("|"))
			{
				rtnDescription = rtnDescription.Substring(0, rtnDescription.Length - 1);
			}

			//是否问答精华
			bool isAsk = (rblIsAsk.SelectedValue == "1" ? true : false);

			//IP限制
			int sellType = 0;
			// sellType and isFree only become set when their radio is "1" and a txtDownURL value
			// was posted; otherwise they stay 0 and false.
			if (rblSellType.SelectedValue == "1" && !string.IsNullOrEmpty(Request.Form["txtDownURL"]))
			{
				sellType = 1;
			}

			//是否中文已授权
			bool isFree = false;
			if (rblIsFree.SelectedValue == "1" && !string.IsNullOrEmpty(Request.Form["txtDownURL"]))
			{
				isFree = true;
			}

			string title = txtTitle.Text;
			string cateid = ddlCategory.SelectedValue;
			string demoURL = txtURL.Text;
			// Read by name from the raw request, because this field is not a server control.
			string productDescription = Request["description"];//fckeditor生成的textarea
			string price = txtPrice.Text;//价格
			string qq = txtQQ.Text;
			string tel = txtTel.Text;
			string mail = txtMail.Text;
			string TagsID = "";
			string TagsName = "";

			string[] arraySysTag = null;//存放系统添加的tag
			if (Request.Form["SysTags"] != null)
			{
				// Checked boxes sharing a name arrive as one comma-joined value, so "5|asp,7|web"
				// gives TagsID "5|7|" and TagsName "asp|web|".
				arraySysTag = Request.Form["SysTags"].Split(',');
				foreach (string s in arraySysTag)
				{
					string[] stemp = s.Split(new char[] { '|' });
					TagsID += stemp[0] + "|";
					TagsName += stemp[1] + "|";
				}
			}

			//转换标签字符串
			string[] arrayTag = Global.TagsSplit(txtTags.Text.Trim());
			foreach (string s in arrayTag)
			{
				if (!string.IsNullOrEmpty(s))
				{
					// Typed tags get ID 0 so both lists stay aligned piece by piece; typing "foo"
					// adds "0|" and "foo|".
					TagsID += "0|";

					TagsName += s + "|";
				}
			}

			if (TagsID.EndsWith("|"))
				TagsID = TagsID.Substring(0, TagsID.Length - 1);
			if (TagsName.EndsWith("|"))
				TagsName = TagsName.Substring(0, TagsName.Length - 1);

			// Edit reloads the stored model so that fields not set below keep their values; add
			// takes a new ID first because bllPT.Add needs the product ID.
			if (!isAdd)
			{
				model = bll.GetModel(id);
			}
			else model.ProductID = bll.GetNewID();

			///获取标签id
			TagsID = bllPT.Add(TagsID, TagsName, model.ProductID);

			model.Title = title;
			model.CategoryID = int.Parse(cateid);
			model.ImgURL = FileAddress;
			model.DemoURL = demoURL;
			model.Description = productDescription;
			// price is the same text that passed int.TryParse above, so this parse succeeds.
			model.Price = int.Parse(price);
			model.Status = int.Parse(ddlStatus.SelectedValue);
			model.QQ = qq;
			model.Tel = tel;
			model.EMail = mail;
			model.ImgDesc = rtnDescription;
			model.TagIDs = TagsID;
			model.TagNames = TagsName;

			model.UpdateTime = DateTime.Now;

			model.DownURL = Request.Form["txtDownURL"];
			model.IsAsk = isAsk;
			model.SellType = sellType;
			model.IsFree = isFree;
			// PathURL and UserName are set only when adding, and the extra ServerAdd call only
			// happens when Global.IsUnion is set.
			if (isAdd)
			{
				//add
				model.PathURL = Belrolio.BLL.Product.GetPath(model.ProductID);
				model.UserName = Belrolio.Config.SiteConfig.Instance.ConfigInfo.ManagerName;
				bll.Add(model);
				if (Global.IsUnion)
				{
					bll.ServerAdd(model);
				}
			}
			else
			{
				//upd
				bll.Update(model);
			}

			//模板生成静态页
			if (model.Status > -1)
			{
				// Runs when Status is above -1; a status of -1 or lower deletes the static page
				// instead.
				BLL.Product.SaveStatic(model.ProductID);
			}
			else
			{
				BLL.Product.DelStatic(model.ProductID);
			}

			Belrolio.Common.Tools.ShowMessage("操作成功，正在转向源码列表页面！", "/Admin/list.aspx");

		}
	}
}
