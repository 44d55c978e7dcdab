/*
 * Code-behind for a WPF window that only initializes its XAML-declared components.
 */
using System.Windows;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// BatchCheckInWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BatchCheckInWindow : Window
    {
        public BatchCheckInWindow()
        {
            InitializeComponent();
        }
    }
}
