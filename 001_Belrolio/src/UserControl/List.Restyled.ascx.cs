/*
 * Renders a product list by loading one theme view per product into a placeholder. The caller sets
 * Products and the size and CSS fields before Page_Load binds them, and a null or empty list shows
 * a notice instead. The view path is InstallDir, then themes/, the theme name and ViewName. The
 * theme comes from the query string when valid and from site configuration otherwise.
 */
using System;
using System.Collections.Generic;
using Belrolio.Model;
using System.Web.UI.HtmlControls;
using Belrolio.Config;
using Belrolio.UI;

namespace Belrolio.UserControl
{
    public class List : System.Web.UI.UserControl
    {
        #region 属性
        public List<Model.Product> Products = null;
        /// <summary>
        /// 标题部分的长度
        /// </summary>
        public int TitleSize = 0;
        /// <summary>
        /// 描述部分的长度
        /// </summary>
        public int DescriptionSize = 0;
        /// <summary>
        /// 该字段用于保存视图名称
        /// </summary>
        public string ViewName = "ListView.ascx";
        public string CssText;
        public string AlternateCssText;
        #endregion

        protected System.Web.UI.WebControls.PlaceHolder PLBasicList;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindProducts();
        }
        private void BindProducts()
        {

            if (Products == null || Products.Count == 0)
            {
                HtmlGenericControl notice = new HtmlGenericControl("center");
                notice.InnerText = "没有符合条件的相关信息！";
                PLBasicList.Controls.Add(notice);
            }
            else
            {
                string theme = Request.QueryString["theme"];
                // A theme with invalid file-name characters or made only of dots, such as "..", is
                // dropped, so the path stays a single directory under themes.
                if (!string.IsNullOrEmpty(theme) && (theme.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || theme.Trim('.').Length == 0))
                {
                    theme = null;//主题名只能是themes下的单个目录名
                }
                //从当前请求中尝试获得模板名称
                string name = !string.IsNullOrEmpty(theme) ? theme : SiteConfig.Instance.ConfigInfo.Theme;
                string viewPath = SiteConfig.Instance.ConfigInfo.InstallDir + "themes/" + name + "/" + this.ViewName;
                for (int i = 0; i < Products.Count; i++)
                {
                    // Each row loads a fresh view instance. Odd rows (1, 3, ...) get
                    // AlternateCssText when it is set, and all other rows get CssText.
                    ListView view = (ListView)LoadControl(viewPath);
                    view.Product = Products[i];
                    //是否要交换颜色
                    if (i % 2 == 1 && !string.IsNullOrEmpty(AlternateCssText))
                        view.CssText = AlternateCssText;
                    else
                        view.CssText = CssText;

                    view.TitleSize = this.TitleSize;
                    view.DescriptionSize = this.DescriptionSize;
                    PLBasicList.Controls.Add(view);
                }
            }
        }
    }
}
