/*
 * Site forwarding detail window; its code only loads the XAML layout through InitializeComponent.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SiteForwardingDetailedWindow.xaml 的交互逻辑 (站点转发明细, SiteForwardingDetailedViewModel)
    /// </summary>
    public partial class SiteForwardingDetailedWindow : Window
    {
        public SiteForwardingDetailedWindow()
        {
            InitializeComponent();
        }
    }
}
