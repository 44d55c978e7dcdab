/*
 * Code-behind for a WPF window whose Cancel handler closes it with a negative dialog result.
 */
using System.Web.UI.WebControls;
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    public partial class OrderPreFeeWindow : Window
    {
        public OrderPreFeeWindow()
        {
            InitializeComponent();
        }
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            // ShowDialog then returns false, and the window closes without further code.
            this.DialogResult = false;
        }
    }
}
