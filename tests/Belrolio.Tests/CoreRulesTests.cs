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
                AddProduct("item" + i, start.AddHours(i));
            }
            Product bll = new Product();
            List<Model.Product> first = bll.GetList(10, 1, "status>-1", "");
            List<Model.Product> third = bll.GetList(10, 3, "status>-1", "");
            Assert.Equal(Enumerable.Range(16, 10).Reverse().Select(i => "item" + i), first.Select(p => p.Title));
            Assert.Equal(Enumerable.Range(1, 5).Reverse().Select(i => "item" + i), third.Select(p => p.Title));
            Assert.Equal(25, bll.GetCount("status>-1"));
        }

        [Fact]
        public void VisibleCategoryListHoldsOnlyVisibleOnesAndIsReadAgainAfterClearCache()
        {
            ProductCategory bll = new ProductCategory();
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
            Assert.Equal(new[] { "Shops" }, bll.GetVisibleList().Select(x => x.CategoryName));

            c.CategoryID = bll.GetNewID();
            c.CategoryName = "Blogs";
            c.IsVisible = true;
            bll.Add(c);
            bll.ClearCache();
            Assert.Equal(new[] { "Blogs", "Shops" }, bll.GetVisibleList().Select(x => x.CategoryName).OrderBy(n => n));
            Assert.Equal(3, bll.GetAllList().Count);
        }
    }
}
