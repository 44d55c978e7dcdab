/*
 * Code-behind for OrderCheckOutListPage; construction just loads the page's XAML and adds no
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderCheckOutListPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCheckOutListPage : Page
    {
        public OrderCheckOutListPage()
        {
            InitializeComponent();
        }
    }
}
