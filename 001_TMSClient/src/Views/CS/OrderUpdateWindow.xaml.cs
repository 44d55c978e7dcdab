/*
 * WPF window code-behind with an empty body apart from loading its markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderUpdateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderUpdateWindow : Window
    {
        public OrderUpdateWindow()
        {
            InitializeComponent();
        }

    }
}
