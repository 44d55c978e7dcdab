using System.Windows.Controls;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SiteForwardingPage.xaml 的交互逻辑 (站点转发, SiteForwardingViewModel)
    /// </summary>
    public partial class SiteForwardingPage : Page
    {
        public SiteForwardingPage()
        {
            InitializeComponent();
        }
    }
}
