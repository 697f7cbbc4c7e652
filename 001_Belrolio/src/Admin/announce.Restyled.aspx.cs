/*
 * Lists site announcements in a repeater and lets an administrator add, edit or delete them. Every
 * change goes through a new BLL Announce object and then rebinds the list. Editing takes two
 * postbacks: the repeater's edit command copies the row's ID into the page-level Hidden1 and fills
 * the edit fields, then Button2 reads that ID back to load, change and save the record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Belrolio.BLL;

namespace Belrolio.Admin
{
    public partial class Announce : Belrolio.UI.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request means postbacks reuse the rows rebuilt from view
            // state, so the click and item-command handlers run against the list as it was shown.
            if (!IsPostBack)
            {
                MyBind();
            }
        }

        /// <summary>
        /// 绑定
        /// </summary>
        private void MyBind()
        {
            Belrolio.BLL.Announce bll = new Belrolio.BLL.Announce();
            this.Repeater1.DataSource = bll.GetAllList();
            this.Repeater1.DataBind();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Belrolio.Model.Announce m = new Belrolio.Model.Announce();
            Belrolio.BLL.Announce bll = new Belrolio.BLL.Announce();
            m.AddTime = DateTime.Now;
            m.Content = txtContent.Text;
            m.Title = txtTitle.Text;
            // The new ID is set before Add, so the model already carries its key when it is
            // inserted.
            m.ID = bll.GetNewID();
            bll.Add(m);
            MyBind();
            this.trAdd.Visible = true;
            Belrolio.Common.Tools.ShowMessage("网站公告添加成功！", "/Admin/announce.aspx");
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            Belrolio.BLL.Announce bll = new Belrolio.BLL.Announce();
            // Hidden1 holds an ID only after an edit command has run, and int.Parse throws if it
            // is still empty.
            Belrolio.Model.Announce m = bll.GetModel(int.Parse(Hidden1.Value));
            m.Content = txtContent2.Text;
            m.Title = txtTitle2.Text;
            bll.Update(m);
            MyBind();
            this.trEdit.Visible = true;
            Belrolio.Common.Tools.ShowMessage("网站公告修改成功！", "/Admin/announce.aspx");
        }
        #region 添加，删除，编辑
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string EditType = e.CommandArgument.ToString();
            // Argument "2" only shows the add row and hides the edit row, with no data access.
            if (EditType != "2")
            {
                Belrolio.BLL.Announce bll = new Belrolio.BLL.Announce();
                // Each repeater item has its own Hidden1 holding that row's record ID.
                string hid = (e.Item.FindControl("Hidden1") as HtmlInputHidden).Value;
                if (EditType == "0")
                {
                    this.Hidden1.Value = hid;
                    Belrolio.Model.Announce m = bll.GetModel(int.Parse(hid));
                    this.txtContent2.Text = m.Content;
                    this.txtTitle2.Text = m.Title;
                    this.trAdd.Visible = false;
                    this.trEdit.Visible = true;
                }
                else
                {
                    // Any argument other than "0" or "2" deletes the record, then rebinds so the
                    // row disappears.
                    bll.Delete(int.Parse(hid));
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
