/*
 * Code-behind for a WPF window; its constructor just builds the controls declared in the matching
 * XAML file.
 */
using System.Windows;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDataManagementInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDataManagementInputWindow : Window
    {
        public CustomerDataManagementInputWindow()
        {
            InitializeComponent();
        }
    }
}
