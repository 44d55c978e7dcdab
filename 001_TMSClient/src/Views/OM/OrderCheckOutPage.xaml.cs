/*
 * Code-behind for OrderCheckOutPage; the constructor only loads the page's XAML and sets no data
 * context here.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.ViewModels.OM;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderCheckOutPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCheckOutPage : Page
    {
        public OrderCheckOutPage()
        {
            InitializeComponent();
        }
    }
}
