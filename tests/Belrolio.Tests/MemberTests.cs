/*
 * Integration tests that drive the member pages of a running site over HTTP and check both the
 * returned HTML and the rows left in the database. The shared SiteFixture is pointed at its
 * database in the constructor, before each test. Each test then seeds rows directly through the
 * BLL classes, starts the site, and acts through HttpClient instances whose cookies carry the
 * session. Posts go through a helper that fetches the page first, so the fixture can replay its
 * form state. That helper also prefixes each field name with the content placeholder's naming
 * container.
 */
using System;
using System.Linq;
using System.Net.Http;
using Belrolio.BLL;
using Belrolio.Common.DEncrypt;
using Xunit;

namespace Belrolio.Tests
{
    /// <summary>F7-F10, U1-U5: register, log in and out, my listings, the promotion link, the member area.</summary>
    public class MemberTests : IClassFixture<SiteFixture>
    {
        /// <summary>
        /// WebForms gives this prefix to controls inside the master page's content placeholder.
        /// Post adds it to every field name, so callers can pass the short control IDs.
        /// </summary>
        private const string F = "ctl00$ContentPlaceHolder1$";
        private readonly SiteFixture site;

        public MemberTests(SiteFixture site)
        {
            this.site = site;
            // This runs for every test, because xUnit builds a new instance of the class for each
            // test while the fixture itself is shared across them.
            site.UseDatabase();
        }

        /// <summary>
        /// Seeds a member straight through the BLL, bypassing the register page. The password is
        /// stored in the DES form that the register test expects the site to store, so Login with
        /// the plain text succeeds. Returns the new ID for later lookups.
        /// </summary>
        private static int AddMember(string name, string password)
        {
            BLL.User bll = new BLL.User();
            Model.User m = new Model.User();
            m.UserID = bll.GetNewID();
            m.UserName = name;
            m.Password = DESEncrypt.Encrypt(password);
            m.RegTime = m.LastLoginTime = DateTime.Now;
            bll.Add(m);
            return m.UserID;
        }

        private HttpResponseMessage Post(HttpClient c, string path, params string[] nameValues)
        {
            // Fetches the page first so PostBack can take the form state from its HTML. Then F is
            // prefixed to every even-indexed entry, which is a name, while the odd-indexed values
            // stay untouched: {"txtEmail","a"} becomes {F+"txtEmail","a"}.
            return site.PostBack(c, path, site.Get(c, path), nameValues.Select((v, i) => i % 2 == 0 ? F + v : v).ToArray());
        }

        private HttpResponseMessage Login(HttpClient c, string name, string password)
        {
            return Post(c, "/login.aspx", "txtUserName", name, "txtPassword", password, "Button1", "登录");
        }

        /// <summary>
        /// Returns a client that already carries the member's login cookie. The login reply is not
        /// checked here, so a wrong password only shows up in later assertions.
        /// </summary>
        private HttpClient Member(string name, string password)
        {
            site.Start();
            HttpClient c = site.NewClient();
            Login(c, name, password);
            return c;
        }

        [Fact]
        public void RegisterSignsInAndReachesMemberHome()
        {
            site.Start();
            HttpClient c = site.NewClient();
            // Registration answers with a script redirect to the member home rather than an HTTP
            // redirect, so the test searches the body.
            string reply = SiteFixture.Text(Post(c, "/Register.aspx", "txtUserName", "newbie", "txtPassword", "pw1", "txtPassword2", "pw1", "txtEmail", "newbie@mail.test", "Button1", "注册"));
            Assert.Contains("location.href='User/index.aspx'", reply);
            Model.User m = new BLL.User().GetModel("newbie");
            // The stored password must equal the DES form of the plain one.
            Assert.Equal(DESEncrypt.Encrypt("pw1"), m.Password);
            // The same client reaches the member home, which shows that registration also signed
            // the member in.
            string home = site.Get(c, "/User/index.aspx");
            Assert.Contains("会员: newbie", home);
            Assert.Contains("newbie@mail.test", home);
        }

        [Fact]
        public void RegisterRefusesTakenName()
        {
            AddMember("taken", "x");
            site.Start();
            HttpClient c = site.NewClient();
            // The default page accepts the same registration fields as the register page.
            HttpResponseMessage r = Post(c, "/default.aspx", "txtUserName", "taken", "txtPassword", "y", "txtPassword2", "y", "txtEmail", "t@mail.test", "Button1", "注册");
            Assert.Contains("该帐号已经被注册", SiteFixture.Text(r));
            // A refused registration must not set the site's auth cookie.
            Assert.DoesNotContain(r.Headers, h => h.Key == "Set-Cookie" && h.Value.Any(v => v.StartsWith(".BELROLIOAUTH")));
            // The seeded password is unchanged, so the refused post did not overwrite the existing
            // row.
            Assert.Equal(DESEncrypt.Encrypt("x"), new BLL.User().GetModel("taken").Password);
        }

        [Fact]
        public void LoginCountsWrongPasswordIsRefusedAndLogoutSignsOut()
        {
            int id = AddMember("logger", "right");
            site.Start();
            HttpClient c = site.NewClient();
            Assert.Contains("登录失败", SiteFixture.Text(Login(c, "logger", "wrong")));
            // Before a successful login, the member area redirects to the login page. The Location
            // may be absolute, so the site URL is stripped before comparing.
            Assert.Equal("/login.aspx", c.GetAsync("/User/index.aspx").Result.Headers.Location.OriginalString.Replace(site.Url, ""));
            // The successful login redirects to a lower-case path, which is compared exactly as
            // given.
            Assert.Equal("/user/index.aspx", Login(c, "logger", "right").Headers.Location.OriginalString);
            Assert.Contains("会员: logger", site.Get(c, "/User/index.aspx"));
            // Only the successful login is counted: the wrong-password attempt leaves LoginTimes
            // at zero, so it reads 1.
            Assert.Equal(1, new BLL.User().GetModel(id).LoginTimes);
            // The out flag signs the client out, after which another member page redirects to
            // login again.
            c.GetAsync("/login.aspx?out").Wait();
            Assert.Equal("/login.aspx", c.GetAsync("/User/UserInfo.aspx").Result.Headers.Location.OriginalString.Replace(site.Url, ""));
        }

        [Fact]
        public void RecordListsOwnProductsNewestFirstOrTheNonePanel()
        {
            AddMember("owner", "p");
            AddMember("empty", "p");
            Product bll = new Product();
            // Each entry is a title, an owner and a month. OwnNewScript has the later month, and
            // OtherScript belongs to a name with no member row.
            foreach (string[] p in new[] { new[] { "OwnOldScript", "owner", "1" }, new[] { "OwnNewScript", "owner", "3" }, new[] { "OtherScript", "someone", "2" } })
            {
                Model.Product m = new Model.Product();
                m.ProductID = bll.GetNewID();
                m.Title = p[0];
                m.UserName = p[1];
                m.UpdateTime = m.AddTime = new DateTime(2020, int.Parse(p[2]), 1);
                m.PathURL = Product.GetPath(m.ProductID);
                m.ImgURL = m.Description = "";
                bll.Add(m);
            }
            string html = site.Get(Member("owner", "p"), "/Record.aspx");
            // Checks presence and order in one step: the newer title must appear, and before the
            // older one.
            Assert.True(html.IndexOf("OwnNewScript") >= 0 && html.IndexOf("OwnNewScript") < html.IndexOf("OwnOldScript"));
            Assert.DoesNotContain("OtherScript", html);
            Assert.Contains("还没有发布", site.Get(Member("empty", "p"), "/Record.aspx"));
            // An anonymous client is sent back to the default page by script.
            Assert.Contains("document.location='Default.aspx'", site.Get(site.NewClient(), "/Record.aspx"));
        }

        [Fact]
        public void GoRecordsTheClickAndCreditsOnePointOncePerVisitor()
        {
            int uid = AddMember("promoter", "p");
            site.Start();
            HttpClient visitor = site.NewClient();
            // This referrer is what the click row stores as refer, which the count below filters
            // on.
            visitor.DefaultRequestHeaders.Referrer = new Uri("http://forum.invalid/thread");
            HttpResponseMessage r = visitor.GetAsync("/go.aspx?p=1234&u=" + uid).Result;
            Assert.Equal(302, (int)r.StatusCode);
            // Product 1234 is redirected to its folder path /1/234/.
            Assert.Equal("/1/234/", r.Headers.Location.OriginalString);
            Assert.Equal("/1/234/", visitor.GetAsync("/go.aspx?p=1234&u=" + uid).Result.Headers.Location.OriginalString);
            // A fresh client without that referrer clicks too. The balance of 1 shows that neither
            // the repeat click nor this one credited a further point.
            site.NewClient().GetAsync("/go.aspx?p=1234&u=" + uid).Wait();
            Assert.Equal(1, new Effect().GetCount("uid=" + uid + " and pid=1234 and refer='http://forum.invalid/thread'"));
            Assert.Equal(1, new BLL.User().GetModel(uid).Balance);
        }

        [Fact]
        public void ProfileIsSavedAndShownAgain()
        {
            int id = AddMember("profiled", "p");
            HttpClient c = Member("profiled", "p");
            // The save reports success in the reply. A fresh GET must then show the values back in
            // the inputs, and the row must hold them.
            Assert.Contains("修改成功", SiteFixture.Text(Post(c, "/User/UserInfo.aspx", "txtEmail", "me@mail.test", "txtRealName", "Real Name", "txtQQ", "10001", "txtTel", "555-1", "Button1", "保存")));
            string html = site.Get(c, "/User/UserInfo.aspx");
            Assert.Contains("value=\"me@mail.test\"", html);
            Assert.Contains("value=\"Real Name\"", html);
            Assert.Equal("555-1", new BLL.User().GetModel(id).Tel);
        }

        [Fact]
        public void PasswordChangesOnlyWithTheOldOneAndTheNewOneLogsIn()
        {
            AddMember("changer", "old");
            HttpClient c = Member("changer", "old");
            // A wrong old password is refused first, then the right one changes the password.
            Assert.Contains("旧密码输入的不正确", SiteFixture.Text(Post(c, "/User/ChangePassword.aspx", "txtOldPass", "bad", "txtNewPass", "new", "txtNewPass2", "new", "Button1", "修改")));
            Assert.Contains("密码修改成功", SiteFixture.Text(Post(c, "/User/ChangePassword.aspx", "txtOldPass", "old", "txtNewPass", "new", "txtNewPass2", "new", "Button1", "修改")));
            // Fresh clients are used so the existing session can't mask whether the old password
            // still works.
            Assert.Contains("登录失败", SiteFixture.Text(Login(site.NewClient(), "changer", "old")));
            Assert.Equal("/user/index.aspx", Login(site.NewClient(), "changer", "new").Headers.Location.OriginalString);
        }

        [Fact]
        public void PromotionTextHoldsTheMembersLink()
        {
            int id = AddMember("adman", "p");
            // The promotion text area ends with the member's go.aspx link, built from the site URL
            // and the member ID.
            Assert.Contains(site.Url + "/go.aspx?u=" + id + "</textarea>", site.Get(Member("adman", "p"), "/User/PromotCode.aspx"));
        }

        [Fact]
        public void EffectsListsTheMembersOwnClicksThirtyAPage()
        {
            int id = AddMember("clicked", "p");
            // Seeds 32 click rows: 31 belong to the member and row 32 to another UID, so the total
            // reads 31. Each row's addtime is shifted forward by i hours, which makes r31x the
            // newest. With 30 rows per page, page 1 holds r31x down to r2x, and r1x falls on page
            // 2.
            for (int i = 1; i <= 32; i++)
            {
                Model.Effects e = new Model.Effects();
                e.PID = i;
                e.UID = i == 32 ? id + 100 : id;
                e.IP = "10.0.0.1";
                e.Refer = "http://ref.invalid/r" + i + "x";
                new Effect().Add(e);
                // Refer is unique per row, so this update touches only the row just added.
                Common.DbHelperOle.ExecuteSql("update Belrolio_Effects set addtime=dateadd('h'," + i + ",addtime) where refer='" + e.Refer + "'");
            }
            HttpClient c = Member("clicked", "p");
            string first = site.Get(c, "/User/Effects.aspx");
            Assert.Contains("共31条", first);
            Assert.Contains("http://ref.invalid/r31x", first);
            Assert.DoesNotContain("http://ref.invalid/r1x", first);
            // The bare suffix is searched, so any rendering of the other member's row fails the
            // test.
            Assert.DoesNotContain("r32x", first);
            Assert.Contains("http://ref.invalid/r1x", site.Get(c, "/user/effects.aspx?p=2"));
        }
    }
}
