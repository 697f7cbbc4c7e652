/*
 * Manages site announcements in the same list, add and edit pattern. Add builds a record with an
 * ID from GetNewID and the current time. Edit begins with a repeater command that copies the row's
 * ID into the page-level Hidden1 field. Button2 reads that field back on a later postback to load,
 * change and save the record.
 */
using System;
using Belrolio.Common;
using Belrolio.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Belrolio.Admin
{
    public partial class Announce : AdminBasePage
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
             BLL.Announce bll = new BLL.Announce();
            Repeater1.DataSource = bll.GetAllList();
            Repeater1.DataBind();
            
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Model.Announce model = new Model.Announce();
             BLL.Announce bll = new BLL.Announce();

            model.AddTime = DateTime.Now;
            model.Content = txtContent.Text;
            model.Title = txtTitle.Text;
            // The ID comes from GetNewID, not from the database on insert, so it must be set
            // before Add.
            model.ID = bll.GetNewID();
            bll.Add(model);
            MyBind();//重新加载数据
            trAdd.Visible = true;
            Tools.ShowMessage("网站公告添加成功！", "/Admin/announce.aspx");
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            BLL.Announce bll = new BLL.Announce();
            // Depends on an earlier edit command having filled Hidden1; an empty value makes
            // int.Parse throw.
            Model.Announce model = bll.GetModel(int.Parse(Hidden1.Value));
            
            // Only Title and Content change; the original AddTime is kept.
            model.Content = txtContent2.Text;
            model.Title = txtTitle2.Text;

            bll.Update(model);
            MyBind();//重新加载数据
            trEdit.Visible = true;
            Tools.ShowMessage("网站公告修改成功！", "/Admin/announce.aspx");
        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string command = e.CommandArgument.ToString();
           
            if (command != "2" )
            {
                BLL.Announce bll = new BLL.Announce();
                // This is the row's own Hidden1 inside the repeater item, separate from the
                // page-level field of the same ID.
                string ID = ((HtmlInputHidden)(e.Item.FindControl("Hidden1"))).Value;
                if (command == "0")
                {
                    // Copies the row ID to the page-level field so that the Button2 postback knows
                    // which record to update.
                    Hidden1.Value = ID;
                    Model.Announce model = bll.GetModel(int.Parse(ID));

                    txtContent2.Text = model.Content;
                    txtTitle2.Text = model.Title;

                    trAdd.Visible = false;
                    trEdit.Visible = true;
                }
                else
                {
                    // Any command other than "0" or "2" deletes the row's announcement.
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
