/*
 * Wraps HttpRuntime.Cache, which one application domain shares, with static methods to store, read
 * and remove objects by string key.
 */
using System;
using System.Web;

namespace Belrolio.Common
{
    /// <summary>
    /// 缓存; 用 HttpRuntime.Cache, 没有请求时(定时器中)也可用
    /// </summary>
    public class DataCache
    {
        public static object GetCache(string CacheKey)
        {
            return HttpRuntime.Cache[CacheKey];
        }

        public static void SetCache(string CacheKey, object objObject)
        {
            // Stores the object with no expiry, so the entry lasts until it is removed or evicted
            // under memory pressure.
            HttpRuntime.Cache.Insert(CacheKey, objObject);
        }

        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            // A slidingExpiration of TimeSpan.Zero means no sliding renewal, so only the absolute
            // time applies.
            HttpRuntime.Cache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }

        public static void RemoveCache(string CacheKey)
        {
            HttpRuntime.Cache.Remove(CacheKey);
        }
    }
}
