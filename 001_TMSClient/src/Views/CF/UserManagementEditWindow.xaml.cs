/*
 * Code-behind for the user edit window, whose construction does nothing more than load its XAML
 * layout via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// UserManagementEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class UserManagementEditWindow : Window
    {
        public UserManagementEditWindow()
        {
            InitializeComponent();
        }
    }
}
