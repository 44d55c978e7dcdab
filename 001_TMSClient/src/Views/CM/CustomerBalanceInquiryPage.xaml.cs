/*
 * Code-behind for a WPF page; the constructor only loads the layout declared in the page's XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerBalanceInquiryPage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerBalanceInquiryPage : Page
    {
        public CustomerBalanceInquiryPage()
        {
            InitializeComponent();
        }
    }
}
