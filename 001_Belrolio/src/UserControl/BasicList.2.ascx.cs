using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Belrolio.Model;
using Belrolio.Config;
using Belrolio.UI;

namespace Belrolio.UserControl
{
    public partial class BasicList : System.Web.UI.UserControl
    {
        /// <summary>
        /// 显示价格
        /// </summary>
        public bool PriceShow = false;
        /// <summary>
        /// 显示更新时间
        /// </summary>
        public bool UpdateTimeShow = true;
        /// <summary>
        /// 标题大小（0-正常显示）
        /// </summary>
        public int TitleSize = 0;
        /// <summary>
        /// 视图名称
        /// </summary>
        public string ViewName = "BasicListView.ascx";
        /// <summary>
        /// 对象的源码集合
        /// </summary>
        public List<Belrolio.Model.ProductBase> Products;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindProducts();
        }

        /// <summary>
        /// 绑定源码加载
        /// </summary>
        private void BindProducts()
        {
            if (Products == null || Products.Count == 0)
            {
                HtmlGenericControl center = new HtmlGenericControl("center");
                center.InnerText = "没有符合条件的相关信息！";
                PLBasicList.Controls.Add(center);
            }
            else
            {
                string theme = Request.QueryString["theme"];
                string skins = string.IsNullOrEmpty(theme) || !IsThemeName(theme) ? SiteConfig.Instance.ConfigInfo.Theme : theme;
                string path = SiteConfig.Instance.ConfigInfo.InstallDir + "themes/" + skins + "/" + ViewName;

                foreach (ProductBase product in Products)
                {
                    //动态加载用户控件
                    BasicListView basicListView = (BasicListView)this.LoadControl(path);
                    basicListView.Product = product;
                    basicListView.PriceShow = PriceShow;
                    basicListView.UpdateTimeShow = UpdateTimeShow;
                    basicListView.TitleSize = TitleSize;
                    PLBasicList.Controls.Add(basicListView);
                }
            }
        }

        /// <summary>
        /// 主题名称必须是themes下的单个目录名
        /// </summary>
        private static bool IsThemeName(string name)
        {
            return name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0 && name.Trim('.').Length > 0;
        }
}
}
