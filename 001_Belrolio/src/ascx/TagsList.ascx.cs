/*
 * User control that renders a tag list by loading the theme's TagsListView.ascx once per tag. The
 * host sets Tags first. A null or empty list renders nothing, and when Random is true each view
 * gets a random font size.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Belrolio.Model;
using Belrolio.Common;
using Belrolio.Config;

namespace Belrolio.ascx
{
	public partial class TagsList : System.Web.UI.UserControl
	{
		public List<Tag> Tags = null;

		public bool Random = false;//是否同时按大小显示关键词

		protected void Page_Load(object sender, EventArgs e)
		{
			BindTags();//绑定关键词
		}
		/// <summary>
		/// 绑定关键词
		/// </summary>
		private void BindTags()
		{
			//判断是否有需要绑定的资讯
			if (this.Tags == null || this.Tags.Count == 0)
			{
				return;
			}
			else
			{
				string PostTheme = Request.QueryString["theme"];
				// Same theme check as the product list: invalid file-name characters or an all-dot
				// name fall back to the configured theme.
				if (!string.IsNullOrEmpty(PostTheme) && (PostTheme.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || PostTheme.Trim('.').Length == 0))
				{
					PostTheme = null;//主题名只能是themes下的单个目录名
				}
				string Theme = string.IsNullOrEmpty(PostTheme) ? SiteConfig.Instance.ConfigInfo.Theme : PostTheme;//当前所用主题
				string viewPath = SiteConfig.Instance.ConfigInfo.InstallDir + "themes/" + Theme + "/TagsListView.ascx";//视图名
				// Created once before the loop, so each Next call draws the next value from one
				// sequence.
				Random r = new Random();
				foreach (Tag t in Tags)
				{
					Belrolio.UI.TagsListView view = (Belrolio.UI.TagsListView)LoadControl(viewPath);
					view.Tag = t;

					if (Random == true)
					{
						// The upper bound of Next is exclusive, so sizes range from 9 to 21.
						view.FontSize = r.Next(9, 22);//生成9至22间的随机字号
					}

					PLBasicList.Controls.Add(view);
				}
			}
		}
	}
}
