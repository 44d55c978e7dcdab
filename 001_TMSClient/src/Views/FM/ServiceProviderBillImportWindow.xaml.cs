/*
 * Window code-behind; construction only loads the XAML-defined controls, with no code of its own
 * beyond that.
 */
using System.Windows;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderBillImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderBillImportWindow : Window
    {
        public ServiceProviderBillImportWindow()
        {
            InitializeComponent();
        }
    }
}
