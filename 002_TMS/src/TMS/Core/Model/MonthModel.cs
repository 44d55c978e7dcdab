using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// 后台展示模型
    /// </summary>
    public class MonthModel  
    {
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 页记录数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage { get; set; }

        /// <summary>
        /// 展示数据
        /// </summary>
        public Object PageData { get; set; }
    }
}
