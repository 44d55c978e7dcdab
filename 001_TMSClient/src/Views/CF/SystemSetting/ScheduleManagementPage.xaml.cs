/*
 * Code-behind for the schedule management page; its constructor only runs InitializeComponent so
 * that the XAML markup is built.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF.SystemSetting
{
    /// <summary>
    /// ScheduleManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class ScheduleManagementPage : Page
    {
        public ScheduleManagementPage()
        {
            InitializeComponent();
        }
    }
}
