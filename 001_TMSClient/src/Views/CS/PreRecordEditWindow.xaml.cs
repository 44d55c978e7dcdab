/*
 * Code-behind for a WPF edit window that loads its XAML layout and declares a preview mouse
 * handler for text boxes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// PreRecordEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PreRecordEditWindow : Window
    {

        public PreRecordEditWindow()
        {
            InitializeComponent();   
        }

        /// <summary>
        /// Preview events tunnel, so this runs before the TextBox handles the left press; the as
        /// cast leaves tb null when the sender is not a TextBox.
        /// </summary>
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox tb = sender as TextBox;
        }
    }
}
