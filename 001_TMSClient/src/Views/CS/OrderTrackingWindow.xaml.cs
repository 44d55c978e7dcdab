/*
 * Code-behind for a WPF window; InitializeComponent creates every control the window shows from
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderTrackingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderTrackingWindow : Window
    {
        public OrderTrackingWindow()
        {
            InitializeComponent();
        }
    }
}
