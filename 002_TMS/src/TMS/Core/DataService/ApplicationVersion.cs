namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// 软件版本 (table ApplicationVersion): SystemManagement.getApplicationVersion returns the row with
    /// the largest id to the Android app. Only id is read by code here; the other columns are assumed.
    /// </summary>
    public class ApplicationVersion
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 版本号（Android versionCode）
        /// </summary>
        public Nullable<int> VersionCode { get; set; }

        /// <summary>
        /// 版本名称
        /// </summary>
        public string VersionName { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 更新说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 发布日期
        /// </summary>
        public Nullable<System.DateTime> CreatedDate { get; set; }
    }
}
