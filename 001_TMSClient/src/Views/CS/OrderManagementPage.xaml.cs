/*
 * Code-behind for a WPF page; the constructor only builds the controls declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderManagementPage : Page
    {
        public OrderManagementPage()
        {
            InitializeComponent();
        }
    }
}
