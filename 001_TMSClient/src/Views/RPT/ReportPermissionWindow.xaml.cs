/*
 * Code-behind for ReportPermissionWindow; its constructor only loads the window's XAML markup.
 */
using System.Windows;

namespace TMS.Client.Views.RPT
{
    /// <summary>
    /// ReportPermissionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportPermissionWindow : Window
    {
        public ReportPermissionWindow()
        {
            InitializeComponent();
        }
    }
}
