/*
 * Supplies the display values for one product in the ListView user control. A title gets a
 * buy-request prefix and optional truncation. Description text has HTML removed. A thumbnail path
 * is built from the first image. Tag links are built from paired ID and name lists. Each getter
 * reads the Product assigned beforehand.
 */
using System;
using Belrolio.Model;
using Belrolio.Common;
using Belrolio.BLL;
using Belrolio.UI;
using System.Text;

namespace Belrolio.UI
{
	public partial class ListView 
	{
		#region 全局变量
		private Belrolio.Model.Product product=new Belrolio.Model.Product();
		public Belrolio.Model.Product Product{
			set{
				product=value;
			}
			get{
				return product;
			}
		}
		public bool IsAsk { get { return product.IsAsk; } }
		public string Price { get { return product.Price.ToString(); } }
		public string PathURL { get { return product.PathURL; } }
		/// <summary>
		/// 标题长度
		/// </summary>
		public int TitleSize = 0;
		/// <summary>
		/// 简介长度,0则不截取
		/// </summary>
		public int DescriptionSize = 0;

		public string Title
		{
			get
			{
				// This getter also changes Product.Title. The StartsWith check adds the prefix
				// only once, however many times Title is read.
				if (IsAsk)
					if (!Product.Title.StartsWith("[求购:]"))
						Product.Title = "[求购:]" + Product.Title;
				return TitleSize == 0 ? Product.Title : StringOperate.CutString(Product.Title, TitleSize, "...");
			}
		}
		public string Description
		{
			get
			{
				string text = StringOperate.delHtml(Product.Description);
				return (DescriptionSize == 0) ? text : StringOperate.CutString(text, DescriptionSize, "...");
			}
		}
		/// <summary>
		/// 获取缩略图
		/// </summary>
		public string ImgURL
		{
			get
			{
				string imgURL = "";
				string[] imgurls = new string[0];
				// ImgURL holds '|'-separated paths, and only the first is used. For example,
				// "/up/p/a.jpg|/up/p/b.jpg" gives "/up/p/s_a.jpg", because "s_" is put before the
				// file name.
				imgurls = product.ImgURL.Split('|');
				if (imgurls.Length > 0 && !string.IsNullOrEmpty(imgurls[0]))
					imgURL = imgurls[0];
				if (string.IsNullOrEmpty(imgURL))
					imgURL = "/images/nopic.gif";
				else
				{
					int index = imgURL.LastIndexOf("/");
					string front = imgURL.Substring(0, index); front += "/s_";
					imgURL = front + imgURL.Substring(index + 1);// 缩略图
				}
				return imgURL;
			}
		}
		public string Tags
		{
			get
			{
				StringBuilder tag = new StringBuilder();
				string[] tagids = new string[0]; string[] tagnames = new string[0];
				tagids = product.TagIDs.Split('|'); tagnames = product.TagNames.Split('|');
				// IDs and names are paired by position, so TagNames needs at least as many entries
				// as TagIDs. Every link, including the last, is followed by " , ".
				for (int i = 0; i < tagids.Length; i++)
				{
					tag.Append("<a href=\"/tags.aspx?i="); tag.Append(System.Web.HttpUtility.HtmlAttributeEncode(tagids[i]));
					tag.Append("\">" + System.Web.HttpUtility.HtmlEncode(tagnames[i]) + "</a> , ");
				}
				return tag.ToString();
			}
		}
		#endregion
	}
}
