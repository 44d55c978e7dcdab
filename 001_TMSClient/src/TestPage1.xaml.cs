/*
 * Page whose code-behind only loads its XAML; its Loaded handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for TestPage1.xaml
    /// </summary>
    public partial class TestPage1 : Page
    {
        public TestPage1()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {


        }
    }
}
