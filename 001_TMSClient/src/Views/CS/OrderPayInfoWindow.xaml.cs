/*
 * Code-behind for a WPF window; construction only runs the XAML loading step, with no added
 * behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderPayInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderPayInfoWindow : Window
    {
        public OrderPayInfoWindow()
        {
            InitializeComponent();
        }
    }  
}
