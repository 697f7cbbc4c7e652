/*
 * Admin list of Free records with sorting, paging and deletion. The first GET turns a numeric sort
 * code from the query string into an ORDER BY fragment and binds twenty rows per page through
 * BLL.Free. The drop-down re-binds with a new sort on postback. Two delete paths exist: a button
 * that removes every checked row with one SQL statement through DbHelperOle, and a per-row link
 * that deletes one record through BLL.Free. Both end by redirecting to FreeList.aspx, which
 * reloads the first page with no sort.
 */
namespace Belrolio.Admin {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Belrolio.BLL;
    using Belrolio.Common;
    using Belrolio.Model;
    
    public class FreeList : Belrolio.UI.AdminBasePage {
        
        /// <summary>
        /// Set to 0 by int.TryParse when the p parameter is missing or not numeric. On postbacks it
        /// keeps 1, because Page_Load skips the parsing then.
        /// </summary>
        private int p = 1;
        
        public string PageStr;

        protected DropDownList ddlOrder;

        protected Repeater Repeater1;

        protected Button Button5;
        
        protected void Page_Load(object sender, EventArgs e) {
            if ((!IsPostBack)) {
                int.TryParse(Request.QueryString["p"], out p);
                StringBuilder url = new StringBuilder();
                string order = Request.QueryString["order"];
                if ((!string.IsNullOrEmpty(order))) {
                    // Keeps the raw code so pager links repeat the sort; MyBind trims the trailing
                    // ampersand, giving FreeList.aspx?order=4 for code 4.
                    url.Append(("order=" + (order + "&")));
                    switch (order) {
                        case "1":
                            order = " addtime desc";
                            break;
                        case "2":
                            order = " userid desc";
                            break;
                        case "3":
                            order = " pid desc";
                            break;
                        case "4":
                            order = " totalfee desc";
                            break;
                        default:
                            order = "";
                            break;
                    }
                }
                MyBind("", url.ToString(), order);
            }
        }
        
        private void MyBind(string strWhere, string strPage, string strOrder) {
            if(strPage.EndsWith("&")) strPage=strPage.Substring(0,strPage.Length-1);
            Belrolio.BLL.Free bll = new Belrolio.BLL.Free();
            Repeater1.DataSource = bll.GetList(20,p,strWhere,strOrder);
            // The count uses the same filter as the list, so the pager's page total matches the
            // rows GetList can return.
            PageStr = Belrolio.Common.Tools.PageStr(20, p, bll.GetCount(strWhere), "FreeList.aspx?" + strPage);
            Repeater1.DataBind();
        }
        
        protected void ButtonClick(object sender, EventArgs e) {
            // The posted id field holds the values of all checked boxes joined by commas. Each
            // piece is trimmed and kept only if it parses as an integer, so " 3,x,7" yields "3,7".
            string ids = Request.Form["id"];
            List<string> safeIds = new List<string>();
            if (ids != null) {
                foreach (string item in ids.Split(',')) {
                    int id;
                    if (int.TryParse(item.Trim(), out id)) safeIds.Add(id.ToString());
                }
            }
            // An empty selection becomes "0", so the IN list is never empty.
            ids = safeIds.Count > 0 ? string.Join(",", safeIds.ToArray()) : "0";
            string sql = "";
            string cmd = (sender as Button).CommandArgument;
            switch (cmd)
            {
                case "2": //删除
                    // With ids "3,7" this builds: delete from belrolio_free where id in (3,7).
                    sql = "delete from belrolio_free where id in (" + ids + ")";
                    break;
            }
            DbHelperOle.ExecuteSql(sql);
            // Redirecting after the statement runs reloads the list without the posted form.
            Response.Redirect("FreeList.aspx");
        }

        protected void ddlOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            string order=ddlOrder.SelectedValue;
            switch (order)
            {
                case "1":
                    order=" addtime desc";
                    break;
                case "2":
                    order=" userid desc";
                    break;
                case "3":
                    order=" pid desc";
                    break;
                case "4":
                    order=" totalfee desc";
                    break;
            }
            MyBind("","",order);
        }

        protected void btnDel_Click(object sender, EventArgs e)
        {
            // The row's id arrives as the link's CommandArgument. A non-numeric value skips the
            // delete, but the page still redirects, and the true argument ends the response at
            // once.
            string id = (sender as LinkButton).CommandArgument;
            Belrolio.BLL.Free bll = new Belrolio.BLL.Free();
            int rid;
            if (int.TryParse(id, out rid))
            {
                bll.Delete(rid);
            }
            Response.Redirect("FreeList.aspx",true);
        }
    }
}
