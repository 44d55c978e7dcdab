/*
 * Code-behind for the customer discount management page, where the constructor only builds the
 * content declared in XAML via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDiscountManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDiscountManagementPage : Page
    {
        public CustomerDiscountManagementPage()
        {
            InitializeComponent();
        }
    }
}
