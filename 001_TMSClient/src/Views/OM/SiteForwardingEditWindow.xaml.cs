/*
 * Site forwarding edit window; its code only loads the XAML layout through InitializeComponent.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SiteForwardingEditWindow.xaml 的交互逻辑 (修改站点转发, SiteForwardingEditViewModel)
    /// </summary>
    public partial class SiteForwardingEditWindow : Window
    {
        public SiteForwardingEditWindow()
        {
            InitializeComponent();
        }
    }
}
