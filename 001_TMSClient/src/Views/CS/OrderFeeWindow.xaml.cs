/*
 * Code-behind for a WPF fee window whose OK button handler closes it with a positive dialog
 * result.
 */
using System.Web.UI.WebControls;
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderFeeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderFeeWindow : Window
    {

        public OrderFeeWindow()
        {
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true; WPF allows
            // this only on a window opened with ShowDialog.
            this.DialogResult = true;
        }
    }
}
