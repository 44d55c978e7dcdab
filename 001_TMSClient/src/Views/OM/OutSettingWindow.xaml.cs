/*
 * Code-behind for OutSettingWindow, whose constructor just loads the window's XAML.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OutSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OutSettingWindow : Window
    {
        public OutSettingWindow()
        {
            InitializeComponent();
        }
    }
}
