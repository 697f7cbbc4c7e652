/*
 * Each static method returns a new object of the matching Belrolio.OleDbDAL class, typed as its
 * IDAL interface, so callers depend only on the interfaces and this class is the one place that
 * names the OleDb classes. Nothing is cached: every call builds a fresh instance, and two callers
 * never share one.
 */
using Belrolio.IDAL;

namespace Belrolio.DALFactory
{
    /// <summary>
    /// 数据访问层工厂：为每个IDAL接口创建OleDbDAL的实现
    /// </summary>
    public sealed class DataAccess
    {
        public static IAdmin CreateAdmin()
        {
            return new Belrolio.OleDbDAL.Admin();
        }
        public static IAnnounce CreateAnnounce()
        {
            return new Belrolio.OleDbDAL.Announce();
        }
        public static IEffect CreateEffect()
        {
            return new Belrolio.OleDbDAL.Effect();
        }
        /// <summary>
        /// Effects and Effect, like Users and User, are distinct interfaces with distinct classes,
        /// so choose the method by the interface the caller needs, not by the singular or plural
        /// name.
        /// </summary>
        public static IEffects CreateEffects()
        {
            return new Belrolio.OleDbDAL.Effects();
        }
        public static IFree CreateFree()
        {
            return new Belrolio.OleDbDAL.Free();
        }
        public static IFriendSite CreateFriendSite()
        {
            return new Belrolio.OleDbDAL.FriendSite();
        }
        public static IOrder CreateOrder()
        {
            return new Belrolio.OleDbDAL.Order();
        }
        public static IProduct CreateProduct()
        {
            return new Belrolio.OleDbDAL.Product();
        }
        public static IProductCategory CreateProductCategory()
        {
            return new Belrolio.OleDbDAL.ProductCategory();
        }
        public static IProductTag CreateProductTag()
        {
            return new Belrolio.OleDbDAL.ProductTag();
        }
        public static ISearchRecord CreateSearchRecord()
        {
            return new Belrolio.OleDbDAL.SearchRecord();
        }
        public static ITag CreateTag()
        {
            return new Belrolio.OleDbDAL.Tag();
        }
        public static IUser CreateUser()
        {
            return new Belrolio.OleDbDAL.User();
        }
        public static IUsers CreateUsers()
        {
            return new Belrolio.OleDbDAL.Users();
        }
    }
}
