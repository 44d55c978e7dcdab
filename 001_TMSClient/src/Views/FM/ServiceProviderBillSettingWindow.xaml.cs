/*
 * Window code-behind whose constructor only calls InitializeComponent to create the elements
 * declared in its XAML.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderBillSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderBillSettingWindow : Window
    {
        public ServiceProviderBillSettingWindow()
        {
            InitializeComponent();
        }
    }
}
