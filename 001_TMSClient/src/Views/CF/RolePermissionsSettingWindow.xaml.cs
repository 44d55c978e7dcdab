/*
 * Code-behind for the role permission setting window, where the constructor only calls
 * InitializeComponent to load the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// RolePermissionsSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RolePermissionsSettingWindow : Window
    {
        public RolePermissionsSettingWindow()
        {
            InitializeComponent();
        }
    }
}
