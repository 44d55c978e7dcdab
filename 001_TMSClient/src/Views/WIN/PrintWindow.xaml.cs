/*
 * Code-behind for a WPF window whose constructor loads its XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.WIN
{
    /// <summary>
    /// PrintWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PrintWindow : Window
    {
        public PrintWindow()
        {
            InitializeComponent();
        }

        

    }
}
