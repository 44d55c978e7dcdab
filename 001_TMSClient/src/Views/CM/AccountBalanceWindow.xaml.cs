/*
 * Code-behind for a WPF window whose content and behaviour come from its XAML markup.
 */
using System.Windows;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// AccountBalanceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AccountBalanceWindow : Window
    {

        public AccountBalanceWindow()
        {
            InitializeComponent();
        }
    }
}
