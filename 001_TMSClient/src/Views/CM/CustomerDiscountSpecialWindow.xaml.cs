/*
 * Code-behind for a WPF window with no behaviour of its own; InitializeComponent builds everything
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDiscountSpecialWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDiscountSpecialWindow : Window
    {
        public CustomerDiscountSpecialWindow()
        {
            InitializeComponent();
        }
     }
}
