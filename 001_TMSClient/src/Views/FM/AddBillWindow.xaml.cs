/*
 * Code-behind for a WPF bill window that loads its XAML layout and closes itself as soon as it
 * becomes disabled; its button and text-change handlers do nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// AddBillWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddBillWindow : Window
    {
        public AddBillWindow()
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
            // IsEnabledChanged passes the new enabled state as a boxed bool, so a switch from
            // enabled to disabled closes the window.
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
