/*
 * Renders a list of products by loading one themed view control per product into the PLBasicList
 * placeholder. When the list is empty it shows a centred notice instead. The host sets the public
 * display fields and Products before this control's Load event. Each field is copied onto every
 * view.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Belrolio.Config;
using Belrolio.Model;
using Belrolio.UI;

namespace Belrolio.UserControl
{
    public partial class BasicList : System.Web.UI.UserControl
    {
        /// <summary>
        /// 是否显示价格
        /// </summary>
        public bool PriceShow = false;
        /// <summary>
        /// 是否显示有效天数
        /// </summary>
        public bool UpdateTimeShow = true;

        /// <summary>
        /// 标题大小
        /// </summary>
        public int TitleSize = 0;

        /// <summary>
        /// 加载控件名
        /// </summary>
        public string ViewName = "BasicListView.ascx";

        /// <summary>
        /// 显示的数据列表
        /// </summary>
        public List<ProductBase> Products;


        /// <summary>
        /// The parent page's Load runs before this one, so values the parent sets in its own
        /// Page_Load are seen here.
        /// </summary>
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
                string folder;
                // A query-string theme is used as a path segment only when IsThemeName accepts it;
                // otherwise the configured theme applies.
                if (!string.IsNullOrEmpty(theme) && IsThemeName(theme))
                {
                    folder = theme;
                }
                else
                {
                    folder = SiteConfig.Instance.ConfigInfo.Theme;
                }
                // For example, InstallDir "/" and theme "default" give
                // "/themes/default/BasicListView.ascx".
                string loadname = SiteConfig.Instance.ConfigInfo.InstallDir+"themes/" + folder + "/" + ViewName;
                
                foreach (ProductBase p in Products)
                {
                    // The themed view must derive from BasicListView, or this cast throws
                    // InvalidCastException.
                    BasicListView view = (BasicListView)LoadControl(loadname);
                    view.Product = p;
                    view.PriceShow = this.PriceShow;
                    view.UpdateTimeShow = this.UpdateTimeShow;
                    view.TitleSize = this.TitleSize;
                    PLBasicList.Controls.Add(view);
                }
            }
        }
    }
}
