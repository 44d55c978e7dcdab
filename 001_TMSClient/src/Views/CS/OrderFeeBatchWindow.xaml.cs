/*
 * Code-behind for a WPF window whose whole layout comes from its XAML markup.
 */
using System.Windows;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderFeeBatchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderFeeBatchWindow : Window
    {
        public OrderFeeBatchWindow()
        {
            InitializeComponent();
        }
    }
}
