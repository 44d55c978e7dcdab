/*
 * Page whose code-behind only loads its XAML; its Loaded handler is empty and does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client
{
    /// <summary>
    /// Interaction logic for TestPage2.xaml
    /// </summary>
    public partial class TestPage2 : Page
    {
        public TestPage2()
        {
            InitializeComponent();


        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
