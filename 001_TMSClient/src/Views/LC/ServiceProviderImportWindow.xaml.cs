using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// Interaction logic for ServiceProviderImportWindow.xaml
    /// </summary>
    public partial class ServiceProviderImportWindow : Window
    {
        public ServiceProviderImportWindow()
        {
            // Loads the XAML layout; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
