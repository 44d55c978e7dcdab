/*
 * Code-behind for a WPF window whose constructor only loads the layout declared in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerBalanceChangeRecordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerBalanceChangeRecordWindow : Window
    {
        public CustomerBalanceChangeRecordWindow()
        {
            InitializeComponent();
        }
    }
}
