/*
 * Code-behind for a WPF page that adds no logic of its own; everything it shows is built from its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerCreditManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerCreditManagementPage : Page
    {
        public CustomerCreditManagementPage()
        {
            InitializeComponent();
        }
    }
}
