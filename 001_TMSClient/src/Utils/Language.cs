using System.Windows;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 界面文字: 取 App.xaml 合并的 Lang.* 资源
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// 取资源文字, 没有该资源时返回 null
        /// </summary>
        public static string Get(string key)
        {
            if (Application.Current == null || key == null)
            {
                return null;
            }
            return Application.Current.TryFindResource(key) as string;
        }

        /// <summary>
        /// 取带一个参数的资源文字, 参数本身也是资源, 如 Get("Lang.Alert.Required", "Lang.Account") 得 "请输入账号"
        /// </summary>
        public static string Get(string key, string argKey)
        {
            string format = Get(key);
            if (format == null)
            {
                return null;
            }
            return string.Format(format, TryGet(argKey));
        }

        /// <summary>
        /// 取资源文字, 没有该资源时返回键本身
        /// </summary>
        public static string TryGet(string key)
        {
            return Get(key) ?? key;
        }
    }
}
