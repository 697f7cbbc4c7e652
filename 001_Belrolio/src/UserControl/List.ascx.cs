/*
 * User control that renders a product list by loading one theme view control per product. The host
 * page sets Products and the size and CSS fields. BindProducts picks the theme from a "theme"
 * query value or the configured one. It then adds each view to the placeholder, or adds a centred
 * notice when the list is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Belrolio.Model;
using Belrolio.UI;
using Belrolio.Common;
using Belrolio.Config;

namespace Belrolio.UserControl
{
	public partial class List : System.Web.UI.UserControl
	{
		/// <summary>
		/// Hosts set these fields in their own Page_Load, which ASP.NET runs before this control's
		/// Page_Load, so they are in place when BindProducts reads them.
		/// </summary>
		public List<Product> Products = null;
		public int TitleSize = 0;
		public int DescriptionSize = 0;
		public string ViewName = "ListView.ascx";
		public string CssText = null;//奇数时
		public string AlternateCssText = null;//偶数时
		protected void Page_Load(object sender, EventArgs e)
		{
			BindProducts();//绑定资讯
		}

		/// <summary>
		/// 绑定资讯
		/// </summary>
		private void BindProducts()
		{
			//判断是否有需要绑定的资讯
			if (Products == null || Products.Count == 0)
			{
				//提示信息
				HtmlGenericControl hgc = new HtmlGenericControl("center");
				hgc.InnerText = "没有符合条件的相关信息！";
				PLBasicList.Controls.Add(hgc);
				return;
			}
			else
			{
				string PostTheme = Request.QueryString["theme"];
				// Rejects names with invalid file-name characters and names made only of dots, so
				// "../x" and ".." fall back to the configured theme while "blue" is kept.
				if (!string.IsNullOrEmpty(PostTheme) && (PostTheme.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || PostTheme.Trim('.').Length == 0))
				{
					PostTheme = null;//主题名只能是themes下的单个目录名
				}
				string Theme = string.IsNullOrEmpty(PostTheme) ? SiteConfig.Instance.ConfigInfo.Theme : PostTheme;//当前所用主题
				// Gives InstallDir + "themes/blue/ListView.ascx" for theme "blue"; the loaded
				// control must be a Belrolio.UI.ListView or the cast below throws.
				string viewPath = SiteConfig.Instance.ConfigInfo.InstallDir + "themes/" + Theme + "/" + this.ViewName;//视图名

				for (int i = 0; i < Products.Count; i++)
				{
					Belrolio.UI.ListView view = (Belrolio.UI.ListView)LoadControl(viewPath);
					view.Product = Products[i];
					// The first item (index 0) and other even indexes use CssText; indexes 1, 3
					// and so on use AlternateCssText when it is set, and fall back to CssText
					// otherwise.
					if (i % 2 == 1 && !string.IsNullOrEmpty(AlternateCssText))
						view.CssText = AlternateCssText;
					else
						view.CssText = CssText;
					view.TitleSize = TitleSize;
					view.DescriptionSize = DescriptionSize;
					PLBasicList.Controls.Add(view);
				}
			}
		}
	}
}
