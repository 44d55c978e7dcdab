using System.Windows;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// Interaction logic for CostSharingWindow.xaml
    /// </summary>
    public partial class CostSharingWindow : Window
    {
        public CostSharingWindow()
        {
            // Loads the XAML layout; named elements exist only after this call.
            InitializeComponent();
        }
    }
}
