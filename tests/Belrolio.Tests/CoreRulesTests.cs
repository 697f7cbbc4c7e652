/*
 * Checks the business layer's paging, counting and category cache directly, without the web host.
 * Each test copies the schema script into its own temp folder and points SiteFixture at a database
 * file there, and Dispose deletes the folder again. Parallel runs are turned off for the assembly
 * so that two tests never switch the database under each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belrolio.BLL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belrolio.Tests
{
    /// <summary>The core's rules that the pages rest on, over a fresh database.</summary>
    public class CoreRulesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "belrolio-core-" + Guid.NewGuid().ToString("N"));

        public CoreRulesTests()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(SiteFixture.Repo, "001_Belrolio", "src", "App_Data", "Belrolio.sql"), Path.Combine(dir, "Belrolio.sql"));
            SiteFixture.UseDatabase(Path.Combine(dir, "Belrolio.mdb"));
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// PathURL is derived from the new ID, so GetNewID must run before it.
        /// </summary>
        private static Model.Product AddProduct(string title, DateTime updated)
        {
            Product bll = new Product();
            Model.Product p = new Model.Product();
            p.ProductID = bll.GetNewID();
            p.Title = title;
            p.UpdateTime = updated;
            p.PathURL = Product.GetPath(p.ProductID);
            p.ImgURL = "";
            p.Description = "";
            bll.Add(p);
            return p;
        }

        [Fact]
        public void ListPagesFollowEachOtherNewestFirst()
        {
            DateTime start = new DateTime(2026, 1, 1);
            for (int i = 1; i <= 25; i++)
            {
                // (i + 1) / 2 is integer division, so i = 15 and 16 both get hour 8 and i = 5 and
                // 6 both get hour 3. Newest first, page 1 must hold 25 down to 16 and page 3 must
                // hold 5 down to 1, which passes only if tied times fall in descending ID order.
                AddProduct("item" + i, start.AddHours((i + 1) / 2)); // items 15 and 16, 5 and 6 share an update time across page ends
            }
            Product bll = new Product();
            List<Model.Product> first = bll.GetList(10, 1, "status>-1", "");
            List<Model.Product> third = bll.GetList(10, 3, "status>-1", "");
            Assert.Equal(Enumerable.Range(16, 10).Reverse().Select(i => "item" + i), first.Select(p => p.Title));
            Assert.Equal(Enumerable.Range(1, 5).Reverse().Select(i => "item" + i), third.Select(p => p.Title));
            // With "productid" as the order, page 2 is IDs 11 to 20 ascending; these match the
            // title numbers because the fresh database hands out IDs 1 to 25 in order.
            Assert.Equal(Enumerable.Range(11, 10).Select(i => "item" + i), bll.GetList(10, 2, "status>-1", "productid").Select(p => p.Title));
            Assert.Equal(25, bll.GetCount("status>-1"));
        }

        [Fact]
        public void FreeAndMemberPagesFollowTheOrderTheAdminPagesPass()
        {
            for (int i = 1; i <= 25; i++)
            {
                // PID and Balance run from 25 down to 1 while ID and UserID run up from 1, so
                // sorting by pid or balance descending puts IDs 11 to 20 on page 2 of ten.
                new BLL.Free().Add(new Model.Free { ID = i, UserID = i, PID = 26 - i });
                new BLL.User().Add(new Model.User { UserID = i, UserName = "m" + i, Balance = 26 - i, RegTime = DateTime.Now, LastLoginTime = DateTime.Now });
            }
            // FreeList.aspx?order=3 and UserList.aspx?order=4, page 2: the 11th to 20th by pid, by balance
            Assert.Equal(Enumerable.Range(11, 10), new BLL.Free().GetList(10, 2, "", " pid desc").Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["id"])));
            Assert.Equal(Enumerable.Range(11, 10), new BLL.User().GetList(10, 2, "", " balance desc").Select(u => u.UserID));
        }

        [Fact]
        public void VisibleCategoryListHoldsOnlyVisibleOnesAndIsReadAgainAfterClearCache()
        {
            ProductCategory bll = new ProductCategory();
            // Clearing first keeps a list cached before this test from standing in for this
            // database's categories.
            bll.ClearCache();
            Model.ProductCategory c = new Model.ProductCategory();
            c.CategoryID = bll.GetNewID();
            c.CategoryName = "Shops";
            c.IsVisible = true;
            bll.Add(c);
            c.CategoryID = bll.GetNewID();
            c.CategoryName = "Hidden";
            c.IsVisible = false;
            bll.Add(c);
            // Hidden is left out because IsVisible is false, and this read fills the cache with
            // Shops alone.
            Assert.Equal(new[] { "Shops" }, bll.GetVisibleList().Select(x => x.CategoryName));

            c.CategoryID = bll.GetNewID();
            c.CategoryName = "Blogs";
            c.IsVisible = true;
            bll.Add(c);
            // Without this call the cached one-item list from above would come back without Blogs.
            // GetAllList still counts the hidden category, which makes 3.
            bll.ClearCache();
            Assert.Equal(new[] { "Blogs", "Shops" }, bll.GetVisibleList().Select(x => x.CategoryName).OrderBy(n => n));
            Assert.Equal(3, bll.GetAllList().Count);
        }
    }
}
