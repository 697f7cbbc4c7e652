/*
 * Manages friend-site links (name, URL, logo URL and intro) in the same list, add and edit
 * pattern. New records take their SiteID from GetNewID and are stamped with the current time.
 * Editing starts with a repeater command that copies the row's ID into the page-level Hidden1
 * field and fills the second set of text boxes. Button2 then reloads that record by the stored ID,
 * overwrites its editable fields and saves it.
 */
using System;
using Belrolio.Common;
using Belrolio.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Belrolio.Admin
{
    public partial class Link : AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                MyBind();
            }
        }
        private void MyBind()
        {
             BLL.FriendSite bll = new BLL.FriendSite();
            Repeater1.DataSource = bll.GetAllList();
            Repeater1.DataBind();
            
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Model.FriendSite model = new Model.FriendSite();
             BLL.FriendSite bll = new BLL.FriendSite();

            model.AddTime = DateTime.Now;
            model.LogoUrl = this.txtLogoURL.Text;
            // SiteID is assigned here from GetNewID and not by the insert, so it must be set
            // before Add.
            model.SiteID = bll.GetNewID();
            model.SiteIntro = this.txtSiteIntro.Text;
            model.LogoUrl = this.txtLogoURL.Text;
            model.SiteUrl = this.txtURL.Text;
            model.SiteName = this.txtSiteName.Text;

            bll.Add(model);
            MyBind();//重新加载数据
            trAdd.Visible = true;
            Tools.ShowMessage("友情链接添加成功！", "/Admin/link.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            BLL.FriendSite bll = new BLL.FriendSite();
            // Needs Hidden1 set by an earlier edit command; an empty value makes int.Parse throw.
            Model.FriendSite model = bll.GetModel(int.Parse(Hidden1.Value));
            
            // AddTime is left as stored; only the four text fields are replaced.
            model.LogoUrl = this.txtLogoURL2.Text;
            model.SiteIntro = this.txtSiteIntro2.Text;
            model.LogoUrl = this.txtLogoURL2.Text;
            model.SiteUrl = this.txtURL2.Text;
            model.SiteName = this.txtSiteName2.Text;

            bll.Update(model);
            MyBind();//重新加载数据
            trEdit.Visible = true;
            Tools.ShowMessage("友情链接修改成功！", "/Admin/link.aspx");
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string command = e.CommandArgument.ToString();
           
            // Codes: "2" shows the add row, "0" loads the row for editing, and any other value
            // deletes it.
            if (command != "2" )
            {
                BLL.FriendSite bll = new BLL.FriendSite();
                // FindControl on the item returns the row's own hidden field, not the page-level
                // Hidden1.
                string ID = ((HtmlInputHidden)(e.Item.FindControl("Hidden1"))).Value;
                if (command == "0")
                {
                    // Stores the row ID at page level so Button2 on the next postback updates this
                    // record.
                    Hidden1.Value = ID;
                    Model.FriendSite model = bll.GetModel(int.Parse(ID));

                    txtLogoURL2.Text = model.LogoUrl;
                    txtSiteIntro2.Text = model.SiteIntro;
                    txtLogoURL2.Text = model.LogoUrl;
                    txtURL2.Text = model.SiteUrl;
                    txtSiteName2.Text = model.SiteName;

                    trAdd.Visible = false;
                    trEdit.Visible = true;
                }
                else
                {
                    // The delete uses the row's ID and rebinds so the removed link disappears from
                    // the list.
                    bll.Delete(int.Parse(ID));
                    MyBind();
                }
            }
            else
            {
                trAdd.Visible = true;
                trEdit.Visible = false;
            }

        }
    }
}
