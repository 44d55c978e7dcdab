using System;
using System.Web;
using System.Web.Caching;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 缓存帮助类 (HttpRuntime.Cache)
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// 获取缓存, 没有时返回 null
        /// </summary>
        public static object GetCache(string key)
        {
            return HttpRuntime.Cache[key];
        }

        /// <summary>
        /// 设置缓存, 已有同名缓存时覆盖
        /// </summary>
        public static void SetCache(string key, object value)
        {
            HttpRuntime.Cache.Insert(key, value, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(30));
        }
    }
}
