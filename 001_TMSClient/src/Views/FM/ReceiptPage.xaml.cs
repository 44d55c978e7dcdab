/*
 * Page that creates its own ReceiptPageViewModel and sets it as DataContext after the XAML loads,
 * so bindings resolve against that instance.
 */
using System.Windows.Controls;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ReceiptPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReceiptPage : Page
    {
       private ReceiptPageViewModel viewmodel = new ReceiptPageViewModel();
        public ReceiptPage()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, replacing any DataContext the markup set.
            this.DataContext = viewmodel;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
