/*
 * Maps rows of an open DbDataReader onto model objects by column name. For each entity a private
 * To method reads the reader's current row, a public list method calls it once per row, and a
 * public single-row method calls it for the first row only; both public forms then close the
 * reader. The product and category mappers test NULL against DBNull, while the others compare
 * ToString() with "". As a result, an empty string is handled differently in the two groups.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Belrolio.Common;

namespace Belrolio.Model
{
    /// <summary>
    /// 把dataReader的数据行变成具体的对象
    /// </summary>
    public static class  DataReaderToModel
    {
        #region 商品
        /// <summary>
        /// Each list method reads the reader to the end and closes it. Each single-row method reads
        /// at most one row, ignores the rest, closes the reader, and returns a default-constructed
        /// object when there is no row. Either way, the caller cannot use the reader again.
        /// </summary>
        public static List<Product> ProductList(DbDataReader dr)
        {
            // Starting with an empty list means a result with no rows returns an empty list, never
            // null.
            List<Product> pList = new List<Product>();
            // Read advances before each mapping, so the reader must be positioned before its first
            // row; a reader that has already been read once would lose that row.
            while (dr.Read())
            {
                pList.Add(ToProduct(dr));
            }
            dr.Close();
            return pList;
        }

        /// <summary>
        /// The query must return every column named here, including tagids and tagnames, or the
        /// lookup throws. CategoryID and Price are parsed without a NULL check, so they must always
        /// hold an integer.
        /// </summary>
        private static Product ToProduct(DbDataReader dr)
        {
            // Each row gets a new Product, so no value carries over from one row into the next
            // within ProductList.
            Product p = new Product();
            // Dates pass through their string form, so they are parsed in the current culture, the
            // same one ToString used.
            if (dr["AddTime"] != DBNull.Value)
            {
                p.AddTime = DateTime.Parse(dr["AddTime"].ToString());
            }
            if (dr["BeginTime"] != DBNull.Value)
            {
                p.BeginTime = DateTime.Parse(dr["BeginTime"].ToString());
            }
            p.CategoryID = int.Parse(dr["CategoryID"].ToString());
            // Text columns that are NULL come back as "", never null, since DBNull converts to an
            // empty string.
            p.DemoURL = dr["DemoURL"].ToString();
            p.Description = dr["Description"].ToString();
            p.DownURL = dr["DownURL"].ToString();
            p.EMail = dr["EMail"].ToString();
            if (dr["EndTime"] != DBNull.Value)
            {
                p.EndTime = DateTime.Parse(dr["EndTime"].ToString());
            }
            // A NULL Hits keeps the initial value, but any non-null value must be integer text:
            // "42" sets 42, while "" or "4.5" throws FormatException.
            if (dr["Hits"] != DBNull.Value)
            {
                p.Hits = int.Parse(dr["Hits"].ToString());
            }
            p.ImgDesc = dr["ImgDesc"].ToString();
            p.ImgURL = dr["ImgURL"].ToString();
            p.IP = dr["IP"].ToString();
            if (dr["IsTop"] != DBNull.Value)
            {
                // "1" or "true" in any letter case counts as true, and any other value is false. A
                // NULL leaves the property at its initial value. The same rule applies to every
                // flag below.
                if (dr["IsTop"].ToString() == "1" || dr["IsTop"].ToString().ToLower() == "true")
                {
                    p.IsTop = true;
                }
                else
                {
                    p.IsTop = false;
                }
            }
            if (dr["IsFree"] != DBNull.Value)
            {
                if (dr["IsFree"].ToString() == "1" || dr["IsFree"].ToString().ToLower() == "true")
                {
                    p.IsFree = true;
                }
                else
                {
                    p.IsFree = false;
                }
            }
            if (dr["IsAsk"] != DBNull.Value)
            {
                if (dr["IsAsk"].ToString() == "1" || dr["IsAsk"].ToString().ToLower() == "true")
                {
                    p.IsAsk = true;
                }
                else
                {
                    p.IsAsk = false;
                }
            }
            p.PathURL = dr["PathURL"].ToString();
            // Price must be an integer string: a value such as "12.50" makes int.Parse throw.
            p.Price = int.Parse(dr["Price"].ToString());
            // Unlike CategoryID and Price, ProductID and the counters below accept NULL and keep
            // the initial value.
            if (dr["ProductID"] != DBNull.Value)
            {
                p.ProductID = int.Parse(dr["ProductID"].ToString());
            }
            if (dr["PurchaseIntentNum"] != DBNull.Value)
            {
                p.PurchaseIntentNum = int.Parse(dr["PurchaseIntentNum"].ToString());
            }
            p.QQ = dr["QQ"].ToString();
            if (dr["SellType"] != DBNull.Value)
            {
                p.SellType = int.Parse(dr["SellType"].ToString());
            }
            if (dr["Status"] != DBNull.Value)
            {
                p.Status = int.Parse(dr["Status"].ToString());
            }
            p.Tel = dr["Tel"].ToString();
            p.Title = dr["Title"].ToString();
            if (dr["UpdateTime"] != DBNull.Value)
            {
                p.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
            }
            p.UserName = dr["UserName"].ToString();
            // tagids and tagnames are copied whole as text, without being split into separate IDs
            // or names.
            p.TagIDs = dr["tagids"].ToString();
            p.TagNames = dr["tagnames"].ToString();
            return p;
        }

        /// <summary>
        /// Never returns null: with no row the caller gets the untouched new Product(), so a
        /// missing match shows only in its field values, such as an unset ProductID.
        /// </summary>
        public static Product Product(DbDataReader dr)
        {
            Product p = new Product();
            if (dr.Read())
            {
                p = ToProduct(dr);
            }
            dr.Close();
            return p;
        }
        #endregion
        #region  商品的简化版
        /// <summary>
        /// Reads only the listing columns. Price must be non-null here too.
        /// </summary>
        private static ProductBase ToProductBase(DbDataReader dr)
        {
            ProductBase p = new ProductBase();
            p.Price = int.Parse(dr["Price"].ToString());
            if (dr["ProductID"] != DBNull.Value)
            {
                p.ProductID = int.Parse(dr["ProductID"].ToString());
            }
            p.Title = dr["Title"].ToString();
            if (dr["UpdateTime"] != DBNull.Value)
            {
                p.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
            }
            p.PathURL = dr["PathUrl"].ToString();
            p.UserName = dr["UserName"].ToString();
            p.ImgURL = dr["ImgURL"].ToString();
            // Although this is the listing form, the query must still supply tagids and tagnames,
            // or the lookup throws.
            p.TagIDs = dr["tagids"].ToString();
            p.TagNames = dr["tagnames"].ToString();
            // Only IsFree and IsAsk are read here; IsTop and the other ToProduct columns are not,
            // so they keep whatever a new ProductBase holds.
            if (dr["IsFree"] != DBNull.Value)
            {
                // Example: "TRUE" lowercases to "true" and sets true, while "-1" or "yes" sets
                // false.
                if (dr["IsFree"].ToString() == "1" || dr["IsFree"].ToString().ToLower() == "true")
                {
                    p.IsFree = true;
                }
                else
                {
                    p.IsFree = false;
                }
            }
            if (dr["IsAsk"] != DBNull.Value)
            {
                if (dr["IsAsk"].ToString() == "1" || dr["IsAsk"].ToString().ToLower() == "true")
                {
                    p.IsAsk = true;
                }
                else
                {
                    p.IsAsk = false;
                }
            }

            return p;
        }

        /// <summary>
        /// Product derives from ProductBase, so when a row exists the result is really a Product
        /// and can be cast to one. With no row it is a plain ProductBase, and that cast throws
        /// InvalidCastException.
        /// </summary>
        public static ProductBase ProductBase(DbDataReader dr)
        {
            ProductBase p = new ProductBase();
            if (dr.Read())
            {
                // This single-row form maps through ToProduct, so its query needs the full product
                // column set, not only the columns ToProductBase reads.
                p = ToProduct(dr);
            }
            dr.Close();
            return p;
        }

        /// <summary>
        /// Maps through ToProductBase, so a list query needs only that smaller column set, unlike
        /// the single-row ProductBase method.
        /// </summary>
        public static List<ProductBase> ProductBaseList(DbDataReader dr)
        {
            List<ProductBase> pList = new List<ProductBase>();
            while (dr.Read())
            {
                pList.Add(ToProductBase(dr));
            }
            dr.Close();
            return pList;
        }
        #endregion
        #region 商品分类
        /// <summary>
        /// 把dataReader的数据行变成商品分类数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<ProductCategory> ProductCategoryList(DbDataReader dr)
        {
            List<ProductCategory> pList = new List<ProductCategory>();
            while (dr.Read())
            {
                // Each row goes through ToProductCategory, so the query must supply CategoryID,
                // CategoryName, description, IsVisible and OrderId.
                pList.Add(ToProductCategory(dr));
            }
            dr.Close();
            return pList;
        }
        public static ProductCategory ProductCategory(DbDataReader dr)
        {
            // With no row the returned category has CategoryID 0, IsVisible false, OrderId 0 and
            // null strings, from ProductCategory's defaults.
            ProductCategory pc = new ProductCategory();
            if (dr.Read())
            {
                pc = ToProductCategory(dr);
            }
            dr.Close();
            return pc;
        }

        private static ProductCategory ToProductCategory(DbDataReader dr)
        {
            // Text columns come back as "" when NULL, so a mapped category never has the null
            // strings that a new ProductCategory has.
            ProductCategory p = new ProductCategory();
            // CategoryID must be non-null; the other columns may be NULL.
            p.CategoryID = int.Parse(dr["CategoryID"].ToString());
            p.CategoryName = dr["CategoryName"].ToString();
            p.Description = dr["description"].ToString();
            // A NULL IsVisible keeps the default false, so NULL, "0" and "false" all end as false
            // and only "1" or "true" give true; a NULL OrderId likewise keeps 0.
            if (dr["IsVisible"] != DBNull.Value)
            {
                if (dr["IsVisible"].ToString() == "1" || dr["IsVisible"].ToString().ToLower() == "true")
                {
                    p.IsVisible = true;
                }
                else
                {
                    p.IsVisible = false;
                }

            }
            if (dr["OrderId"] != DBNull.Value)
            {
                p.OrderId = int.Parse(dr["OrderId"].ToString());
            }
            return p;
        }
        #endregion
        #region Admin
        public static List<Admin> AdminList(DbDataReader dr)
        {
            List<Admin> pList = new List<Admin>();
            while (dr.Read())
            {
                pList.Add(ToAdmin(dr));
            }
            dr.Close();
            return pList;
        }
        public static Admin Admin(DbDataReader dr)
        {
            Admin p = new Admin();
            if (dr.Read())
            {
                p = ToAdmin(dr);
            }
            dr.Close();
            return p;
        }
        /// <summary>
        /// The query must supply AdminStatus, LastLoginIP, LastLoginTime, LastLogoutTime,
        /// LoginTimes, Password and UserName, since the indexer throws on a missing column name.
        /// </summary>
        private static Admin ToAdmin(DbDataReader dr)
        {
            Admin p = new Admin();
            // From here on, emptiness is tested with ToString() != "", which skips both NULL and
            // empty-string values. Any other value must parse, or the conversion throws.
            if (dr["AdminStatus"].ToString() != "")
            {
                // A whitespace-only value such as " " passes the empty test above and then makes
                // int.Parse throw FormatException.
                p.AdminStatus = int.Parse(dr["AdminStatus"].ToString());
            }
            p.LastLoginIP = dr["LastLoginIP"].ToString();
            if (dr["LastLoginTime"].ToString() != "")
            {
                p.LastLoginTime = DateTime.Parse(dr["LastLoginTime"].ToString());
            }
            if (dr["LastLogoutTime"].ToString() != "")
            {
                p.LastLogoutTime = DateTime.Parse(dr["LastLogoutTime"].ToString());
            }
            if (dr["LoginTimes"].ToString() != "")
            {
                p.LoginTimes = int.Parse(dr["LoginTimes"].ToString());
            }
            // Password is copied exactly as stored; this mapper neither checks nor changes it.
            p.Password = dr["Password"].ToString();
            p.UserName = dr["UserName"].ToString();
            return p;
        }
        #endregion
        #region Announce
        public static List<Announce> AnnounceList(DbDataReader dr)
        {
            List<Announce> pList = new List<Announce>();
            while (dr.Read())
            {
                pList.Add(ToAnnounce(dr));
            }
            dr.Close();
            return pList;
        }
        public static Announce Announce(DbDataReader dr)
        {
            Announce p = new Announce();
            if (dr.Read())
            {
                p = ToAnnounce(dr);
            }
            dr.Close();
            return p;
        }
        /// <summary>
        /// BeginTime and EndTime are set independently with no check between them, so one may be
        /// set while the other keeps its initial value.
        /// </summary>
        private static Announce ToAnnounce(DbDataReader dr)
        {
            Announce p = new Announce();
            if (dr["AddTime"].ToString() != "")
            {
                p.AddTime = DateTime.Parse(dr["AddTime"].ToString());
            }
            p.Author = dr["Author"].ToString();
            if (dr["BeginTime"].ToString() != "")
            {
                p.BeginTime = DateTime.Parse(dr["BeginTime"].ToString());
            }
            p.Content = dr["Content"].ToString();
            if (dr["EndTime"].ToString() != "")
            {
                p.EndTime = DateTime.Parse(dr["EndTime"].ToString());
            }
            // An empty ID leaves 0, the same value an Announce gets when no row was read.
            if (dr["ID"].ToString() != "")
            {
                p.ID = int.Parse(dr["ID"].ToString());
            }
            p.Title = dr["Title"].ToString();

            return p;
        }
        #endregion
        #region FriendSite
        /// <summary>
        /// 读一行的数据变成 FriendSite
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<FriendSite> FriendSiteList(DbDataReader dr)
        {
            List<FriendSite> pList = new List<FriendSite>();
            while (dr.Read())
            {
                pList.Add(ToFriendSite(dr));
            }
            dr.Close();
            return pList;
        }
        public static FriendSite FriendSite(DbDataReader dr)
        {
            FriendSite p = new FriendSite();
            if (dr.Read())
            {
                p = ToFriendSite(dr);
            }
            dr.Close();
            return p;
        }
        private static FriendSite ToFriendSite(DbDataReader dr)
        {
            FriendSite p = new FriendSite();
            // A non-empty date string that DateTime.Parse cannot read throws FormatException, and
            // the exception leaves FriendSiteList at that row.
            if (dr["AddTime"].ToString() != "")
            {
                p.AddTime = DateTime.Parse(dr["AddTime"].ToString());
            }
            if (dr["EndTime"].ToString() != "")
            {
                p.EndTime = DateTime.Parse(dr["EndTime"].ToString());
            }
            if (dr["Hits"].ToString() != "")
            {
                p.Hits = int.Parse(dr["Hits"].ToString());
            }
            p.LogoUrl = dr["LogoUrl"].ToString();
            if (dr["OrderID"].ToString() != "")
            {
                p.OrderID = int.Parse(dr["OrderID"].ToString());
            }
            // Unlike the product flags, an empty-string Passed is skipped here rather than mapped
            // to false: "" keeps the initial value, while "0" sets false.
            if (dr["Passed"].ToString() != "")
            {
                // Same flag rule as for products: "1" or "true" in any case is true, anything else
                // false.
                if (dr["Passed"].ToString() == "1" || dr["Passed"].ToString().ToLower() == "true")
                {
                    p.Passed = true;
                }
                else
                {
                    p.Passed = false;
                }
            }
            if (dr["SiteID"].ToString() != "")
            {
                p.SiteID = int.Parse(dr["SiteID"].ToString());
            }
            p.SiteIntro = dr["SiteIntro"].ToString();
            p.SiteName = dr["SiteName"].ToString();
            p.SiteUrl = dr["SiteUrl"].ToString();
            return p;
        }
        #endregion
        #region Order
        /// <summary>
        /// 读一行的数据变成 Order
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<Order> OrderList(DbDataReader dr)
        {
            List<Order> pList = new List<Order>();
            while (dr.Read())
            {
                pList.Add(ToOrder(dr));
            }
            dr.Close();
            return pList;
        }
        public static Order Order(DbDataReader dr)
        {
            Order p = new Order();
            if (dr.Read())
            {
                p = ToOrder(dr);
            }
            dr.Close();
            return p;
        }
        /// <summary>
        /// PID, OrderID, Status, ToTalFee and UserID are each parsed only when non-empty, so a
        /// partly filled row still gives an Order with the remaining fields set.
        /// </summary>
        private static Order ToOrder(DbDataReader dr)
        {
            Order p = new Order();
            if (dr["AddTime"].ToString() != "")
            {
                p.AddTime = DateTime.Parse(dr["AddTime"].ToString());
            }
            if (dr["PID"].ToString() != "")
            {
                p.PID = int.Parse(dr["PID"].ToString());
            }
            if (dr["OrderID"].ToString() != "")
            {
                p.OrderID = int.Parse(dr["OrderID"].ToString());
            }
            if (dr["Status"].ToString() != "")
            {
                p.Status = int.Parse(dr["Status"].ToString());
            }
            if (dr["ToTalFee"].ToString() != "")
            {
                // The fee must be stored as a whole number; text like "12.50" throws
                // FormatException.
                p.ToTalFee = int.Parse(dr["ToTalFee"].ToString());
            }
            p.TransactionId = dr["TransactionId"].ToString();
            if (dr["UpdateTime"].ToString() != "")
            {
                p.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
            }
            if (dr["UserID"].ToString() != "")
            {
                p.UserID = int.Parse(dr["UserID"].ToString());
            }
            p.OrderIP = dr["orderip"].ToString();
            p.PayIP = dr["payip"].ToString();
            return p;
        }
        #endregion
        #region User

        /// <summary>
        /// 读一行的数据变成 User
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<User> UserList(DbDataReader dr)
        {
            List<User> pList = new List<User>();
            while (dr.Read())
            {
                pList.Add(ToUser(dr));
            }
            dr.Close();
            return pList;
        }
        public static User User(DbDataReader dr)
        {
            User p = new User();
            if (dr.Read())
            {
                p = ToUser(dr);
            }
            dr.Close();
            return p;
        }
        private static User ToUser(DbDataReader dr)
        {
            // ProductNum is never read here, so every mapped User has ProductNum 0 until other
            // code sets it.
            User p = new User();

            p.Address = dr["Address"].ToString();
            p.Answer = dr["Answer"].ToString();
            if (dr["Balance"].ToString() != "")
            {
                // Balance is parsed as an int, so a fractional value throws FormatException.
                p.Balance = int.Parse(dr["Balance"].ToString());
            }
            p.Email = dr["Email"].ToString();
            p.Hi = dr["Hi"].ToString();
            p.LastLoginIP = dr["LastLoginIP"].ToString();
            // When LastLoginTime or RegTime is empty, it stays DateTime.MinValue, the default of
            // User's DateTime fields.
            if (dr["LastLoginTime"].ToString() != "")
            {
                p.LastLoginTime = DateTime.Parse(dr["LastLoginTime"].ToString());
            }
            if (dr["LoginTimes"].ToString() != "")
            {
                p.LoginTimes = int.Parse(dr["LoginTimes"].ToString());
            }
            p.Msn = dr["Msn"].ToString();
            p.Password = dr["Password"].ToString();
            p.QQ = dr["QQ"].ToString();
            p.Question = dr["Question"].ToString();
            p.Realname = dr["Realname"].ToString();
            if (dr["RegTime"].ToString() != "")
            {
                p.RegTime = DateTime.Parse(dr["RegTime"].ToString());
            }
            if (dr["UserID"].ToString() != "")
            {
                // An empty UserID leaves 0, the same value a new User has, so a mapped user and an
                // unread one cannot be told apart by UserID alone.
                p.UserID = int.Parse(dr["UserID"].ToString());
            }
            p.UserName = dr["UserName"].ToString();
            if (dr["UserStatus"].ToString() != "")
            {
                p.UserStatus = int.Parse(dr["UserStatus"].ToString());
            }
            p.Tel = dr["tel"].ToString();
            p.RegIP = dr["regip"].ToString();
            return p;
        }
        #endregion
        #region 标签
        /// <summary>
        /// 把dataReader的数据行变成标签数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<Tag> TagList(DbDataReader dr)
        {
            List<Tag> pList = new List<Tag>();
            while (dr.Read())
            {
                pList.Add(ToTag(dr));
            }
            dr.Close();
            return pList;
        }
        public static Tag Tag(DbDataReader dr)
        {
            Tag tag = new Tag();
            if (dr.Read())
            {
                tag = ToTag(dr);
            }
            dr.Close();
            return tag;
        }

        private static Tag ToTag(DbDataReader dr)
        {
            Tag tag = new Tag();
            if (dr["AddTime"].ToString() != "")
            {
                tag.AddTime = DateTime.Parse(dr["AddTime"].ToString());
            }
            // TagID is optional but TagNum is not, so a row must carry a count even when its ID is
            // empty.
            if (dr["TagID"].ToString() != "")
            {
                tag.TagID = int.Parse(dr["TagID"].ToString());
            }
            tag.TagName = dr["TagName"].ToString();
            // TagNum has no empty check, so a NULL count throws FormatException.
            tag.TagNum = int.Parse(dr["TagNum"].ToString());
            if (dr["TagState"].ToString() != "")
            {
                tag.TagState = int.Parse(dr["TagState"].ToString());
            }
            if (dr["UpdateTime"].ToString() != "")
            {
                tag.UpdateTime = DateTime.Parse(dr["UpdateTime"].ToString());
            }
            return tag;
        }
        #endregion
    }
}
