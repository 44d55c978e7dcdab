/*
 * Code-behind for OrderInboundScanPage, whose constructor only loads the page's XAML markup.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderInboundScanPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInboundScanPage : Page
    {
        public OrderInboundScanPage()
        {
            InitializeComponent();
        }
    }
}
