/*
 * Window code-behind whose constructor just loads the layout from its XAML.
 */
using System.Windows;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ReceiptEditingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReceiptEditingWindow : Window
    {
        public ReceiptEditingWindow()
        {
            InitializeComponent();
        }
    }
}
