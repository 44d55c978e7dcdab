using System.Windows;
using TMS.Client.Views.WIN;

namespace TMS.Client.Utils
{
    /// <summary>
    /// Toast工具类，需要使用静态的方式
    /// </summary>
    public static class Toast
    {
        /// <summary>
        /// Toast方式弹出提示窗口
        /// </summary>
        /// <param name="s"></param>
        public static void Show(string s)
        {
            // Only constructs the window; the window itself is responsible for showing itself.
            ToastWindow win = new ToastWindow(s);
        }
    }
}
