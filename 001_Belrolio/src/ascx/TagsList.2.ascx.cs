using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Belrolio.Model;
using Belrolio.UI;
using Belrolio.Config;

namespace Belrolio.ascx
{
    public class TagsList : System.Web.UI.UserControl
    {
        #region 属性

        public List<Tag> Tags = null;
        /// <summary>
        /// 是否要在字号大小上动动小心思
        /// </summary>

        public bool Random = false;
        #endregion

        protected PlaceHolder PLBasicList;

        protected void Page_Load(object sender, EventArgs e)
        {
            BindTags();
        }
        /// <summary>
        /// 注册标签
        /// </summary>
        private void BindTags()
        {

            if (Tags != null && Tags.Count != 0)
            {
                string theme = Request.QueryString["theme"];
                //从当前请求中尝试获得模板名称
                string name = !string.IsNullOrEmpty(theme) ? theme : SiteConfig.Instance.ConfigInfo.Theme;
                string ViewName = SiteConfig.Instance.ConfigInfo.InstallDir + "themes/" + name + "/TagsListView.ascx";
                System.Random rd = new System.Random();
                foreach (Tag item in Tags)
                {
                    TagsListView view = (TagsListView)LoadControl(ViewName);
                    view.Tag = item;
                    //设置字号
                    if (Random) //随机设置字体的大小
                    {
                        view.FontSize = rd.Next(9, 22);
                    }
                    PLBasicList.Controls.Add(view);
                }
            }
        }
    }
}
