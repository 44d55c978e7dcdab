/*
 * Code-behind for a WPF page with no logic beyond loading the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderTrackManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderTrackManagementPage : Page
    {
        public OrderTrackManagementPage()
        {
            InitializeComponent();
        }
    }
}
