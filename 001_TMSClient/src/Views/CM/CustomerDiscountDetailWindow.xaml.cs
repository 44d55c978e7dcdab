/*
 * Code-behind for a WPF window that holds no logic; the constructor creates the controls described
 * in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDiscountDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDiscountDetailWindow : Window
    {
        public CustomerDiscountDetailWindow()
        {
            InitializeComponent();
        }
     }
}
