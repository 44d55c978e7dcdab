/*
 * Page code-behind; its constructor just runs InitializeComponent for the XAML-declared layout.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderRefundPage.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderRefundPage : Page
    {
        public ServiceProviderRefundPage()
        {
            InitializeComponent();
        }
    }

}
