using System;
using System.Linq.Expressions;

namespace TMS.Core.Utility
{
    /// <summary>
    /// 组合查询条件的表达式扩展
    /// </summary>
    public static class PredicateExtensionses
    {
        /// <summary>
        /// 恒为真的条件, 作为组合查询的起点
        /// </summary>
        public static Expression<Func<T, bool>> True<T>()
        {
            return item => true;
        }
    }
}
