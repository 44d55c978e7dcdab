/*
 * Code-behind for a WPF page with no code of its own beyond loading its XAML-declared layout in
 * the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDataManagementListPage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDataManagementPage : Page
    {
        public CustomerDataManagementPage()
        {
            InitializeComponent();
        }
    }
}
