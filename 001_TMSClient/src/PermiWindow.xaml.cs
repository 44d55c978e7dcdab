using System.Windows;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for PermiWindow.xaml
    /// </summary>
    public partial class PermiWindow : Window
    {
        
        /// <summary>
        /// Only loads its XAML. This window has no code-behind logic.
        /// </summary>
        public PermiWindow()
        {
            InitializeComponent();
        }
    }
}
