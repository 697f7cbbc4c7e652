/*
 * Manages friend-site links: a repeater lists them, and an administrator can add, edit or delete
 * entries with a name, URL, logo URL and intro. Each handler creates its own BLL FriendSite
 * object, saves through it and rebinds. Editing spans two postbacks: the item command stores the
 * row's ID in the page-level Hidden1 and fills the second set of text boxes, then Button2 loads
 * that ID, copies the boxes back and updates the record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;
using Belrolio.Common;

namespace Belrolio.Admin
{
    public partial class Link : Belrolio.UI.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The list is bound only on the first request so postbacks keep the rendered rows
                // for the command and click handlers.
                MyBind();
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void MyBind()
        {
            FriendSite bll = new FriendSite();
            this.Repeater1.DataSource = bll.GetAllList();
            this.Repeater1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Belrolio.Model.FriendSite m = new Belrolio.Model.FriendSite();
            Belrolio.BLL.FriendSite bll = new Belrolio.BLL.FriendSite();

            m.AddTime = DateTime.Now;
            m.LogoUrl = this.txtLogoURL.Text;
            // The SiteID comes from GetNewID before Add, so the key is set when the record is
            // inserted.
            m.SiteID = bll.GetNewID();
            m.SiteIntro = this.txtSiteIntro.Text;
            m.LogoUrl = this.txtLogoURL.Text;
            m.SiteUrl = this.txtURL.Text;
            m.SiteName = this.txtSiteName.Text;
            bll.Add(m);
            MyBind();
            this.trAdd.Visible = true;
            Tools.ShowMessage("友情链接添加成功！", "/Admin/link.aspx");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Belrolio.BLL.FriendSite bll = new Belrolio.BLL.FriendSite();
            // This relies on Hidden1 having been filled by an earlier edit command; int.Parse
            // throws on an empty value.
            Belrolio.Model.FriendSite m = bll.GetModel(int.Parse(Hidden1.Value));

            m.LogoUrl = this.txtLogoURL2.Text;
            m.SiteIntro = this.txtSiteIntro2.Text;
            m.LogoUrl = this.txtLogoURL2.Text;
            m.SiteUrl = this.txtURL2.Text;
            m.SiteName = this.txtSiteName2.Text;
            bll.Update(m);
            MyBind();
            this.trEdit.Visible = true;
            Tools.ShowMessage("友情链接修改成功！", "/Admin/link.aspx");
        }
        #region 添加，删除，编辑
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string EditType = e.CommandArgument.ToString();
            // "2" only switches the visible form from edit back to add; "0" loads a record for
            // editing; any other argument deletes.
            if (EditType != "2")
            {
                Belrolio.BLL.FriendSite bll = new FriendSite();
                // The record ID comes from the Hidden1 inside the repeater item that raised the
                // command, not from the page-level field of the same name.
                string hid = (e.Item.FindControl("Hidden1") as HtmlInputHidden).Value;
                if (EditType == "0")
                {
                    this.Hidden1.Value = hid;
                    Belrolio.Model.FriendSite m = bll.GetModel(int.Parse(hid));

                    this.txtLogoURL2.Text = m.LogoUrl;
                    this.txtSiteIntro2.Text = m.SiteIntro;
                    this.txtLogoURL2.Text = m.LogoUrl;
                    this.txtURL2.Text = m.SiteUrl;
                    this.txtSiteName2.Text = m.SiteName;

                    this.trAdd.Visible = false;
                    this.trEdit.Visible = true;
                }
                else
                {
                    bll.Delete(int.Parse(hid));
                    // Rebinding after the delete drops the removed site from the list.
                    MyBind();
                }
            }
            else
            {
                this.trAdd.Visible = true;
                this.trEdit.Visible = false;
            }
        }
        #endregion
    }
}
