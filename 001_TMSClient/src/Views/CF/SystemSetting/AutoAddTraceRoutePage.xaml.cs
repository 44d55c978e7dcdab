/*
 * Code-behind for the automatic trace route settings page; construction only loads its XAML layout
 * by calling InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF.SystemSetting
{
    /// <summary>
    /// AutoAddTraceRoutePage.xaml 的交互逻辑
    /// </summary>
    public partial class AutoAddTraceRoutePage : Page
    {
        public AutoAddTraceRoutePage()
        {
            InitializeComponent();
        }
    }
}
