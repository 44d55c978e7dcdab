/*
 * Page that owns one ServiceProviderBillViewModel, created with the page, and makes it the
 * DataContext once the XAML content is built.
 */
using System.Windows.Controls;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderBillPage.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderBillPage : Page
    {
        ServiceProviderBillViewModel viewmodel = new ServiceProviderBillViewModel();
        public ServiceProviderBillPage()
        {
            InitializeComponent();
            this.DataContext = viewmodel;
        }
    }

}
