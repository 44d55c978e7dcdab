using System.Globalization;

namespace TMS.Client.Properties
{
    /// <summary>
    /// 程序资源: 界面文字取自 Lang 资源字典, 这里只保存使用的区域
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// 资源的区域 (App 启动时设为 zh-CN)
        /// </summary>
        internal static CultureInfo Culture { get; set; }
    }
}
