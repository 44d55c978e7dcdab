/*
 * Code-behind for OrderInputPreSettingWindow; its constructor only loads the window's XAML markup.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderInputPreSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInputPreSettingWindow : Window
    {
        public OrderInputPreSettingWindow()
        {
            InitializeComponent();
        }
    }
}
