/*
 * Drives the member pages over HTTP against one running site that the whole class shares: posting
 * items for sale and wanted ads, the promotion and points-exchange pages, a member's own product
 * list and the edit page. Tests seed rows straight through the business layer, register a member
 * through the register page to get a signed-in client, post forms built from the page's own hidden
 * fields, and then read the database back. Because the site and its database outlive each test,
 * titles and member names are unique per test, and Find expects exactly one match.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Belrolio.BLL;
using Xunit;

namespace Belrolio.Tests
{
    /// <summary>F11-F13, U6-U8: post for sale and wanted, get free by promotion, exchange points, my products, edit.</summary>
    public class ListingTests : IClassFixture<SiteFixture>
    {
        /// <summary>
        /// Prefix that the master page's content placeholder adds to server control names; Post and
        /// PostForm add it to every field name that Raw does not list.
        /// </summary>
        private const string F = "ctl00$ContentPlaceHolder1$";
        private readonly SiteFixture site;

        /// <summary>
        /// The two categories are added only when the table is empty, so the first construction
        /// seeds them and later ones reuse them. IDs 1 and 2 are the ones the forms and AddProduct
        /// pick.
        /// </summary>
        public ListingTests(SiteFixture site)
        {
            this.site = site;
            // the core works on the site's database, which gets two categories
            site.UseDatabase();
            ProductCategory cats = new ProductCategory();
            if (cats.GetAllList().Count == 0)
            {
                cats.Add(new Model.ProductCategory { CategoryID = 1, CategoryName = "Web", IsVisible = true });
                cats.Add(new Model.ProductCategory { CategoryID = 2, CategoryName = "Games", IsVisible = true });
            }
        }

        /// <summary>Form fields the page's markup names itself (no master prefix).</summary>
        private static bool Raw(string name)
        {
            // Hidden fields start with an underscore, and the image descriptions, row checkboxes,
            // editor text, download box and system tags keep their plain markup names.
            return name.StartsWith("_") || name.StartsWith("filedesc") || name == "productid" || name == "description" || name == "txtDownURL" || name == "SysTags";
        }

        private HttpResponseMessage Post(HttpClient c, string path, params string[] nameValues)
        {
            // Reads the page first so PostBack can carry its view state. Only names, at even
            // indexes, get the prefix; values at odd indexes are passed as given.
            return site.PostBack(c, path, site.Get(c, path), nameValues.Select((v, i) => i % 2 == 0 && !Raw(v) ? F + v : v).ToArray());
        }

        /// <summary>A browser's multipart post of the page's form: hidden fields, inputs and image slots ("file1".. to picture bytes or null).</summary>
        private HttpResponseMessage PostForm(HttpClient c, string path, string[] nameValues, params byte[][] images)
        {
            string html = site.Get(c, path);
            MultipartFormDataContent form = new MultipartFormDataContent();
            // Every hidden input is copied with its value HTML-decoded, so fields such as
            // __VIEWSTATE reach the server as a browser would send them.
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value)), Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value);
            }
            // Pairs are read two at a time, and a trailing name without a value is dropped.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                form.Add(new StringContent(nameValues[i + 1]), Raw(nameValues[i]) ? nameValues[i] : F + nameValues[i]);
            }
            for (int i = 0; i < images.Length; i++)
            {
                // A null slot goes out as an empty part with an empty file name, like a file input
                // left blank; ThumbnailIsMadeForTheFirstFilledImageSlot relies on this to leave
                // file1 empty.
                ByteArrayContent file = new ByteArrayContent(images[i] ?? new byte[0]);
                file.Headers.ContentType = new MediaTypeHeaderValue(images[i] == null ? "application/octet-stream" : "image/jpeg");
                // Name and file name are quoted by hand, so the header carries name "file1" and
                // filename "pic.jpg" or an empty filename.
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"file" + (i + 1) + "\"", FileName = images[i] == null ? "\"\"" : "\"pic.jpg\"" };
                form.Add(file);
            }
            return c.PostAsync(path, form).Result;
        }

        /// <summary>
        /// A solid 400 by 300 JPEG. The thumbnail is expected at 150 by 100, a different ratio, so
        /// the site sizes it to fixed bounds rather than in proportion.
        /// </summary>
        private static byte[] Picture()
        {
            using (Bitmap b = new Bitmap(400, 300))
            using (MemoryStream m = new MemoryStream())
            {
                Graphics.FromImage(b).Clear(Color.SteelBlue);
                b.Save(m, ImageFormat.Jpeg);
                return m.ToArray();
            }
        }

        /// <summary>
        /// Registers through the page with password pw1 and returns that client, which later member
        /// pages treat as signed in; the name must be new to the shared database.
        /// </summary>
        private HttpClient Member(string name)
        {
            site.Start();
            HttpClient c = site.NewClient();
            Post(c, "/Register.aspx", "txtUserName", name, "txtPassword", "pw1", "txtPassword2", "pw1", "txtEmail", name + "@mail.test", "Button1", "注册");
            return c;
        }

        private static int AddProduct(string title, string user, int price = 1, bool isFree = false, int status = 0)
        {
            Product bll = new Product();
            // The download URL is built from the title so the exchange test can look for it in the
            // reply.
            Model.Product p = new Model.Product { ProductID = bll.GetNewID(), Title = title, CategoryID = 1, UserName = user, Price = price, IsFree = isFree, Status = status, Description = "about " + title, DownURL = "http://dl.test/" + title + ".zip", ImgURL = "", ImgDesc = "", TagIDs = "", TagNames = "" };
            p.PathURL = Product.GetPath(p.ProductID);
            bll.Add(p);
            return p.ProductID;
        }

        private static Model.Product Find(string title)
        {
            // The title is pasted into the where clause, and Single throws unless exactly one
            // product carries it.
            return new Product().GetList(1, 1, "title='" + title + "'", "").Single();
        }

        private static string[] Sale(string title)
        {
            // Tags here are split by a full-width comma, while the wanted-ad test uses a space.
            // Price 12 is accepted, and the tests swap it for a non-numeric value to reach the
            // refusal.
            return new[] { "txtTitle", title, "ddlCategory", "2", "txtURL", "http://demo.test/", "description", "<p>source of " + title + "</p>", "txtPrice", "12", "txtQQ", "10001", "txtMail", "s@mail.test", "txtTel", "555", "txtTags", "alphatag，betatag", "btnAdd", "发布" };
        }

        [Fact]
        public void PostingForSaleSavesPendingListingWithTagsThumbnailAndUnionCopy()
        {
            HttpClient c = Member("seller1");
            Model.Tag sys = new Model.Tag { TagID = new Tag().GetNewID(), TagName = "sale&tag", TagState = 1 };
            new Tag().Add(sys);
            string form = site.Get(c, "/Add.aspx");
            // The ampersand is encoded in both the checkbox value, which reads ID|name, and its
            // label.
            Assert.Contains("value=\"" + sys.TagID + "|sale&amp;tag\"", form);
            Assert.Contains(">sale&amp;tag</label>", form);
            string title = "SaleShop" + Guid.NewGuid().ToString("N");
            // The system tag goes out decoded, as a browser sends it, with one picture in file1
            // and its description in filedesc_1.
            string reply = SiteFixture.Text(PostForm(c, "/Add.aspx", Sale(title).Concat(new[] { "filedesc_1", "front page", "SysTags", sys.TagID + "|sale&tag" }).ToArray(), Picture()));
            Assert.Contains("location.href='/Add.aspx'", reply);

            Assert.Contains(title, site.Get(c, "/User/List.aspx?status=-1"));
            Model.Product p = Find(title);
            Assert.Equal(-1, p.Status);
            Assert.Equal("seller1", p.UserName);
            // The checked system tag comes first, followed by the typed tags in the order given,
            // and TagIDs lines up with the same three entries.
            Assert.Equal("sale&tag|alphatag|betatag", p.TagNames);
            Assert.Equal(sys.TagID.ToString(), p.TagIDs.Split('|')[0]);
            Assert.Equal(3, p.TagIDs.Split('|').Length);
            Assert.True(new Tag().Exists("alphatag") && new Tag().Exists("betatag"));
            Assert.Equal("<p>source of " + title + "</p>", p.Description);
            // ImgURL ends with a separator. Trimming it and putting s_ before the file name gives
            // the thumbnail's URL.
            string img = p.ImgURL.TrimEnd('|');
            using (Image t = Image.FromStream(site.NewClient().GetStreamAsync(img.Insert(img.LastIndexOf('/') + 1, "s_")).Result))
            {
                Assert.Equal(new Size(150, 100), t.Size);
            }
            // The stubbed union service leaves each message it receives as a file; the one holding
            // this title must name the product and this site with action add.
            string sent = Directory.GetFiles(Path.Combine(SiteFixture.Repo, "stubs", "union", "received")).Select(File.ReadAllText).Single(x => x.Contains(title));
            Assert.Contains("<productid>" + p.ProductID + "</productid>", sent);
            Assert.Contains("<action>add</action><siteurl>" + site.Url + "</siteurl>", sent);

            // A non-numeric price gets the page's price alert and saves nothing.
            Assert.Contains("alert('价格请填写整数！')", SiteFixture.Text(PostForm(c, "/Add.aspx", Sale("TalkShop").Select(v => v == "12" ? "面议" : v).ToArray())));
            Assert.Equal(0, new Product().GetCount("title='TalkShop'"));
        }

        [Fact]
        public void ThumbnailIsMadeForTheFirstFilledImageSlot()
        {
            HttpClient c = Member("seller2");
            // file1 is left empty and the picture is in file2, so the thumbnail has to be made
            // from the second slot.
            PostForm(c, "/Add.aspx", Sale("SecondSlotShop"), null, Picture());
            string img = Find("SecondSlotShop").ImgURL.TrimEnd('|');
            // Checks for the file on disk under the site folder rather than over HTTP.
            Assert.True(File.Exists(site.SiteDir + img.Insert(img.LastIndexOf('/') + 1, "s_")));
        }

        [Fact]
        public void PostingWantedAdSavesPendingAskWithTags()
        {
            HttpClient c = Member("buyer1");
            Model.Tag sys = new Model.Tag { TagID = new Tag().GetNewID(), TagName = "asktag", TagState = 1 };
            new Tag().Add(sys);
            // Space-separated tags are split too, and the system tag again leads TagNames.
            Post(c, "/Add2.aspx", "txtTitle", "WantForum", "ddlCategory", "1", "txtPrice", "300", "txtTags", "forumtag wanttag", "description", "need a forum", "SysTags", sys.TagID + "|asktag", "btnAdd", "发布");
            Model.Product p = Find("WantForum");
            Assert.True(p.IsAsk);
            Assert.Equal(-1, p.Status);
            Assert.Equal("buyer1", p.UserName);
            Assert.Equal("asktag|forumtag|wanttag", p.TagNames);
            Assert.True(new Tag().Exists("wanttag"));

            Assert.Contains("alert('价格请填写整数！')", SiteFixture.Text(Post(c, "/Add2.aspx", "txtTitle", "WantTalk", "ddlCategory", "1", "txtPrice", "面议", "txtTags", "talktag", "description", "price to talk", "btnAdd", "发布")));
            Assert.Equal(0, new Product().GetCount("title='WantTalk'"));
            // The refused post creates neither the product nor its typed tag, so the page adds
            // tags only after the price passes.
            Assert.False(new Tag().Exists("talktag"));
        }

        [Fact]
        public void FreePageRegistersVisitorAndGivesPromotionLink()
        {
            int pid = AddProduct("FreeGift", "owner", 4);
            site.Start();
            HttpClient c = site.NewClient();
            string page = site.Get(c, "/Free.aspx?" + pid);
            Assert.Contains("FreeGift", page);
            // Price 4 shows as 40 points, ten times the price; in the exchange test, price 3
            // likewise costs 30.
            Assert.Contains(">40</span>", page);
            // An unknown name with matching passwords registers the visitor. The reply holds a
            // go.aspx link with this product and the new user's ID, with its ampersand
            // HTML-encoded.
            string reply = SiteFixture.Text(Post(c, "/Free.aspx?" + pid, "txtUserName", "promoter", "txtPassWord", "pw1", "txtPassWord2", "pw1", "btPay", "获取推广代码"));
            int uid = new BLL.User().GetModel("promoter").UserID;
            Assert.NotEqual(0, uid);
            Assert.Contains(site.Url + "/go.aspx?p=" + pid + "&amp;u=" + uid, reply);
            // The same client is now signed in as the new member.
            Assert.Contains("会员: promoter", site.Get(c, "/User/Index.aspx"));
        }

        [Fact]
        public void FreePageSignsInExistingMemberOnlyWithHisPassword()
        {
            int pid = AddProduct("FreeGift2", "owner");
            site.Start();
            // A throwaway client registers pl+us. The plus sign checks that the name comes through
            // form encoding and lookup unchanged.
            Post(site.NewClient(), "/Free.aspx?" + pid, "txtUserName", "pl+us", "txtPassWord", "sp", "txtPassWord2", "sp", "btPay", "获取推广代码");
            HttpClient c = site.NewClient();
            // A second client with the wrong password gets the password message and no link; the
            // right password then gives the link and signs this client in.
            string wrong = SiteFixture.Text(Post(c, "/Free.aspx?" + pid, "txtUserName", "pl+us", "txtPassWord", "sq", "txtPassWord2", "sq", "btPay", "获取推广代码"));
            Assert.Contains("密码不正确", wrong);
            Assert.DoesNotContain("go.aspx", wrong);
            string right = SiteFixture.Text(Post(c, "/Free.aspx?" + pid, "txtUserName", "pl+us", "txtPassWord", "sp", "txtPassWord2", "sp", "btPay", "获取推广代码"));
            Assert.Contains("go.aspx?p=" + pid, right);
            Assert.Contains("会员: pl+us", site.Get(c, "/User/Index.aspx"));
        }

        [Fact]
        public void ExchangingPointsRecordsItTakesPointsAndShowsDownload_RefusedWhenShort()
        {
            // PointsKit has price 3 and IsFree set, so it costs 30 points. PaidOnlyKit has
            // neither, and the page must refuse it.
            int pid = AddProduct("PointsKit", "owner", 3, true);
            int other = AddProduct("PaidOnlyKit", "owner", 0);
            HttpClient c = Member("saver");
            int uid = new BLL.User().GetModel("saver").UserID;
            // From 40 points, one exchange leaves 10, which is below 30, so the second visit shows
            // the shortfall and a disabled button.
            new BLL.User().SetBalance(uid, 40);
            Assert.Contains("GetFree.aspx?" + pid + "\">PointsKit", site.Get(c, "/User/GetFree.aspx"));

            string done = SiteFixture.Text(Post(c, "/User/GetFree.aspx?" + pid, "btnDown", "确认兑换"));
            Assert.Contains("href=\"http://dl.test/PointsKit.zip\"", done);
            // Exactly one Free row must record this product, this member and a fee of 30.
            Assert.Equal(1, new BLL.Free().GetCount("pid=" + pid + " and userid=" + uid + " and totalfee=30"));
            Assert.Equal(10, new BLL.User().GetModel(uid).Balance);

            string again = site.Get(c, "/User/GetFree.aspx?" + pid);
            Assert.Contains("您的金币数量不足，不能兑换！", again);
            Assert.Contains("disabled=\"disabled\"", again);
            Assert.Contains("该商品不支持用积分兑换", site.Get(c, "/User/GetFree.aspx?" + other));
        }

        [Fact]
        public void MyProductsFiltersSearchesDeletesAndBumpsOwnProducts()
        {
            // keep is approved with status 0 and gone is pending with -1. The default list shows
            // only status 0, and NotMine belongs to another member.
            int keep = AddProduct("MineKeep", "lister"), gone = AddProduct("MineGone", "lister", status: -1);
            AddProduct("NotMine", "stranger");
            HttpClient c = Member("lister");
            string list = site.Get(c, "/User/List.aspx");
            Assert.Contains("MineKeep", list);
            Assert.DoesNotContain("NotMine", list);
            // Naming the dropdown in __EVENTTARGET plays its auto-postback and switches the list
            // to pending items.
            string pending = SiteFixture.Text(Post(c, "/User/List.aspx", "ddlStatus", "-1", "__EVENTTARGET", F + "ddlStatus"));
            Assert.Contains("MineGone", pending);
            Assert.DoesNotContain("MineKeep", pending);
            string found = SiteFixture.Text(Post(c, "/User/List.aspx", "txtKeyWords", "Keep", "Button4", "搜索"));
            Assert.Contains("MineKeep", found);
            Assert.DoesNotContain("MineGone", found);

            // productid is the row checkbox name. GetModel of a deleted row gives back a model
            // whose ProductID is 0.
            Assert.Contains("操作成功", SiteFixture.Text(Post(c, "/User/List.aspx", "productid", gone.ToString(), "Button7", "删除选中")));
            Assert.Equal(0, new Product().GetModel(gone).ProductID);

            DateTime before = new Product().GetModel(keep).UpdateTime;
            list = site.Get(c, "/User/List.aspx");
            // With gone deleted, MineKeep is the only approved row, so the first btnUp match is
            // its bump button.
            string up = Regex.Match(list, @"ctl00\$ContentPlaceHolder1\$Repeater1\$ctl\d+\$btnUp").Value;
            Assert.Contains("成功被顶了一下", SiteFixture.Text(site.PostBack(c, "/User/List.aspx", list, "__EVENTTARGET", up)));
            Assert.True(new Product().GetModel(keep).UpdateTime > before);
            // Bump and delete both post the same page's fields, and the delete control's name
            // differs only by btnDel.
            Assert.Contains("删除成功", SiteFixture.Text(site.PostBack(c, "/User/List.aspx", list, "__EVENTTARGET", up.Replace("btnUp", "btnDel"))));
            Assert.Equal(0, new Product().GetModel(keep).ProductID);

            // back to 已审核 (0) from 待审核: the pager keeps status=0
            for (int i = 0; i < 21; i++) AddProduct("MineFill" + i, "lister");
            pending = SiteFixture.Text(Post(c, "/User/List.aspx", "ddlStatus", "-1", "__EVENTTARGET", F + "ddlStatus"));
            // The dropdown is set back to 0 from the pending view, and the pager link must keep
            // status=0 with p=2.
            Assert.Contains("List.aspx?status=0&p=2", SiteFixture.Text(site.PostBack(c, "/User/List.aspx", pending, "__EVENTTARGET", F + "ddlStatus", F + "ddlStatus", "0")));
        }

        [Fact]
        public void MyProductsCannotDeleteAnotherMembersProductAndBumpsThreeTimesADay()
        {
            int theirs = AddProduct("TheirKit", "stranger2");
            AddProduct("BumpKit", "bumper");
            HttpClient c = Member("bumper");
            // Posting another member's product ID in the checkbox leaves that product in place.
            Post(c, "/User/List.aspx", "productid", theirs.ToString(), "Button7", "删除选中");
            Assert.Equal(theirs, new Product().GetModel(theirs).ProductID);

            string list = site.Get(c, "/User/List.aspx");
            string up = Regex.Match(list, @"ctl00\$ContentPlaceHolder1\$Repeater1\$ctl\d+\$btnUp").Value;
            // The same row is bumped three times in a row and each succeeds; the fourth is refused
            // with a message naming the limit of 3.
            for (int i = 0; i < 3; i++)
            {
                Assert.Contains("成功被顶了一下", SiteFixture.Text(site.PostBack(c, "/User/List.aspx", list, "__EVENTTARGET", up)));
            }
            Assert.Contains("已经顶了3次了", SiteFixture.Text(site.PostBack(c, "/User/List.aspx", list, "__EVENTTARGET", up)));
        }

        private static string[] Edit(string title)
        {
            // The edit page's full field set: category 2, a new download URL, price 9 and an empty
            // image URL and description, so only the uploaded picture and its filedesc fill them.
            return new[] { "txtTitle", title, "ddlCategory", "2", "rblIsAsk", "0", "txtURL", "http://demo2.test/", "txtDownURL", "http://dl.test/v2.zip", "description", "new text", "txtPrice", "9", "txtQQ", "1", "txtTel", "2", "txtMail", "e@mail.test", "txtTags", "edittag", "txtImgURL", "", "txtImgDesc", "", "btnAdd", "保存" };
        }

        [Fact]
        public void EditingOwnProductSavesItAndSendsItBackToReview()
        {
            // The product starts approved with status 1, so saving it must send it back to -1.
            int pid = AddProduct("EditMe", "editor", status: 1);
            HttpClient c = Member("editor");
            string form = site.Get(c, "/User/edit.aspx?i=" + pid);
            Assert.Contains("value=\"EditMe\"", form);
            Assert.Contains("value=\"http://dl.test/EditMe.zip\"", form);
            Assert.Contains("about EditMe</textarea>", form);

            // The picture goes in file1, and filedesc_1 becomes ImgDesc. The reply sends the
            // browser to the member's list, written in lower case.
            string reply = SiteFixture.Text(PostForm(c, "/User/edit.aspx?i=" + pid, Edit("EditedTitle").Concat(new[] { "filedesc_1", "shot" }).ToArray(), Picture()));
            Assert.Contains("location.href='/user/list.aspx'", reply);
            Model.Product m = new Product().GetModel(pid);
            Assert.Equal("EditedTitle", m.Title);
            Assert.Equal(-1, m.Status);
            Assert.Equal(2, m.CategoryID);
            Assert.Equal("edittag", m.TagNames);
            Assert.Equal("shot", m.ImgDesc);
            Assert.Equal("http://dl.test/v2.zip", m.DownURL);

            // A non-numeric price is refused, and the title saved above stays.
            Assert.Contains("alert('价格请填写整数！')", SiteFixture.Text(PostForm(c, "/User/edit.aspx?i=" + pid, Edit("TalkTitle").Select(v => v == "9" ? "面议" : v).ToArray())));
            Assert.Equal("EditedTitle", new Product().GetModel(pid).Title);
        }

        [Fact]
        public void EditingAnotherMembersProductIsRefusedAndChangesNothing()
        {
            int theirs = AddProduct("OwnedByOther", "owner3"), mine = AddProduct("OwnedByMe", "intruder");
            HttpClient c = Member("intruder");
            // Opening another member's product shows the ownership message instead of the form.
            Assert.Contains("该信息不属于您所有", site.Get(c, "/User/edit.aspx?i=" + theirs));
            string html = site.Get(c, "/User/edit.aspx?i=" + mine);
            // Fields and view state come from the member's own edit page but are posted to the
            // other product's URL, so the ownership check must also hold on postback.
            string reply = SiteFixture.Text(site.PostBack(c, "/User/edit.aspx?i=" + theirs, html, Edit("Hijacked").Select((v, i) => i % 2 == 0 && !Raw(v) ? F + v : v).ToArray()));
            Assert.Contains("该信息不属于您所有", reply);
            Model.Product m = new Product().GetModel(theirs);
            Assert.Equal("OwnedByOther", m.Title);
            // Status still 0 and TagNames still empty show that nothing from the posted edit was
            // written.
            Assert.Equal(0, m.Status);
            Assert.Equal("", m.TagNames);
        }
    }
}
