/*
 * Code-behind for OrderCheckOutAddItemWindow; the constructor only loads its XAML and sets no data
 * context of its own.
 */
namespace TMS.Client.Views.OM
{
    using System.Windows;
    using System.Windows.Controls;
    using TMS.Client.ViewModels.OM;

    /// <summary>
    /// OrderCheckOutAddItemWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCheckOutAddItemWindow : Window
    {
        public OrderCheckOutAddItemWindow()
        {
            InitializeComponent();
        }
    }
}
