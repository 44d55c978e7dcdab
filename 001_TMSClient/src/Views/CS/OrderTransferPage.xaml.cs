/*
 * Code-behind for a WPF page that adds no code of its own; its content is built entirely from
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderTransferPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderTransferPage : Page
    {
        public OrderTransferPage()
        {
            InitializeComponent();
        }
    }
}
