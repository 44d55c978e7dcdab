using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderInputPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInputPage : Page
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderInputPage"/> class.
        /// </summary>
        public OrderInputPage()
        {
            InitializeComponent();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            // Selecting all on focus lets typing replace the old value. The sender must be a
            // TextBox.
            textBox.SelectAll();
        }
    }
}
