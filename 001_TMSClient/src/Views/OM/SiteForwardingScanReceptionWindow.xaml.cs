/*
 * Site receiving scan window; its code only loads the XAML layout through InitializeComponent,
 * nothing else.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SiteForwardingScanReceptionWindow.xaml 的交互逻辑 (站点收货扫描, SiteForwardingScanReceptionViewModel)
    /// </summary>
    public partial class SiteForwardingScanReceptionWindow : Window
    {
        public SiteForwardingScanReceptionWindow()
        {
            InitializeComponent();
        }
    }
}
