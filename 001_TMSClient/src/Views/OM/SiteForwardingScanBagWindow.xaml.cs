/*
 * Site dispatch scan window; its code only loads the XAML layout through InitializeComponent.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// SiteForwardingScanBagWindow.xaml 的交互逻辑 (站点发货扫描, SiteForwardingScanBagViewModel)
    /// </summary>
    public partial class SiteForwardingScanBagWindow : Window
    {
        public SiteForwardingScanBagWindow()
        {
            InitializeComponent();
        }
    }
}
