/*
 * WPF window code-behind that holds no state and only calls the generated XAML loader on
 * construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerPriceDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerPriceDetailWindow : Window
    {
        public CustomerPriceDetailWindow()
        {
            InitializeComponent();
        }
    }
}
