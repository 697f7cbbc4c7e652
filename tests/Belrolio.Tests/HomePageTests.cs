/*
 * Seeds a fresh site database with two products, thirteen tags, an announcement and a friend link.
 * It then checks that the live /index.aspx shows them all, and that the site's timer later writes
 * a static index.html that is served at /. The seeding must finish before site.Start, and Dispose
 * tears the site down after each test.
 */
using System;
using System.Threading;
using Belrolio.BLL;
using Xunit;

namespace Belrolio.Tests
{
    /// <summary>F1: the home page shows what the database holds, and the timer writes it as the static /.</summary>
    public class HomePageTests : IDisposable
    {
        private readonly SiteFixture site = new SiteFixture();

        public void Dispose()
        {
            site.Dispose();
        }

        /// <summary>
        /// The test seeds statuses 2 and 0 and expects both products on the home page.
        /// </summary>
        private static void AddProduct(string title, int status)
        {
            Product bll = new Product();
            Model.Product p = new Model.Product();
            p.ProductID = bll.GetNewID();
            p.Title = title;
            p.CategoryID = 1;
            p.Status = status;
            p.UserName = "seller";
            p.PathURL = Product.GetPath(p.ProductID);
            p.ImgURL = "";
            p.Description = "";
            bll.Add(p);
        }

        [Fact]
        public void HomePageShowsProductsTagsAnnouncementsAndLinks()
        {
            AddProduct("FirstShopScript", 2);
            AddProduct("SecondBlogScript", 0);
            // 12 tags used once, then one used 4 times: the hot tags (12) are the most used
            for (int i = 0; i < 13; i++)
            {
                Model.Tag tag = new Model.Tag();
                tag.TagID = new Tag().GetNewID();
                // i = 0 to 11 give OnceTag0 to OnceTag11 with TagNum 1, and i = 12 gives
                // HotTagCSharp with 4, so it must rank within the twelve hot tags shown.
                tag.TagName = i < 12 ? "OnceTag" + i : "HotTagCSharp";
                tag.TagNum = i < 12 ? 1 : 4;
                new Tag().Add(tag);
            }
            Announce announce = new Announce();
            Model.Announce a = new Model.Announce();
            a.ID = announce.GetNewID();
            a.Title = "SiteOpenNotice";
            a.Content = "welcome";
            a.AddTime = DateTime.Now;
            announce.Add(a);
            FriendSite links = new FriendSite();
            Model.FriendSite link = new Model.FriendSite();
            link.SiteID = links.GetNewID();
            link.SiteName = "FriendLinkOne";
            link.SiteUrl = "http://friend.invalid/";
            links.Add(link);

            site.Start();
            string html = site.Get(site.NewClient(), "/index.aspx");
            // Product.GetPath(1) is the first product's path, because the fresh database numbers
            // its first product 1.
            foreach (string text in new[] { "FirstShopScript", "SecondBlogScript", "HotTagCSharp", "SiteOpenNotice", "FriendLinkOne", Product.GetPath(1) })
            {
                Assert.Contains(text, html);
            }

            // the SiteConfig timer (every minute, AutoIndex 1) writes /index.html, which the host serves for /
            string home = "";
            // Polls every 5 seconds for at most 60 tries, about five minutes, and stops as soon as
            // the page served at / holds the first product.
            for (int i = 0; i < 60 && !home.Contains("FirstShopScript"); i++)
            {
                Thread.Sleep(5000);
                home = site.Get(site.NewClient(), "/");
            }
            Assert.Contains("SiteOpenNotice", home);
            // The file must exist in the site folder itself, not only come back from a request for
            // /.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(site.SiteDir, "index.html")));
        }
    }
}
