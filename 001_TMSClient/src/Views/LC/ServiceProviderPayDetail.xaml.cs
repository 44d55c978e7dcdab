using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// Interaction logic for ServiceProviderPayDetail.xaml
    /// </summary>
    public partial class ServiceProviderPayDetail : Window
    {
        public ServiceProviderPayDetail()
        {
            // Loads the XAML layout; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
