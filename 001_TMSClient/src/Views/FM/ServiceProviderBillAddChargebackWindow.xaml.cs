/*
 * Code-behind for a WPF chargeback window whose constructor loads the layout declared in its XAML.
 */
using System.Windows;
using TMS.Client.Util;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderBillAddChargebackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderBillAddChargebackWindow : Window
    {
        public ServiceProviderBillAddChargebackWindow()
        {
            InitializeComponent();
        }

        
    }
}
