/*
 * Window code-behind that loads its XAML layout and closes the window when the IsEnabledChanged
 * event it handles reports false.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// DetailedBillInquiryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DetailedBillInquiryWindow : Window
    {
        public DetailedBillInquiryWindow()
        {
            InitializeComponent();
        }

        private void MButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void LoginWindow_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue carries the new IsEnabled value boxed as bool: a change to false triggers
            // Close, while a change back to true is ignored.
            if (!(bool)e.NewValue)
            {
                Close();
            }
        }

        private void TextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }
    }
}
