/*
 * Hosts the index page and gives it a new IndexPageViewModel.
 */
namespace TMS.Client.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using TMS.Client.ViewModels;

    /// <summary>
    /// IndexPage.xaml 的交互逻辑
    /// </summary>
    public partial class IndexPage : Page
    {
        public IndexPage()
        {
            InitializeComponent();

            // This is set after InitializeComponent, so the bindings declared in the XAML resolve
            // against this view model.
            this.DataContext = new IndexPageViewModel();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
