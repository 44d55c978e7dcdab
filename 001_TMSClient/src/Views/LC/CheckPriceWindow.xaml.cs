using System.Windows;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// Interaction logic for CheckPriceWindow.xaml
    /// </summary>
    public partial class CheckPriceWindow : Window
    {
        public CheckPriceWindow()
        {
            // Builds the window from its XAML; call before touching named controls.
            InitializeComponent();
        }
    }
}
