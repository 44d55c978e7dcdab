/*
 * Code-behind for OrderCheckOutAddWindow; the constructor only loads its XAML and sets no data
 * context of its own.
 */
namespace TMS.Client.Views.OM
{
    using System.Windows;
    using System.Windows.Controls;
    using TMS.Client.ViewModels.OM;

    /// <summary>
    /// OrderCheckOutAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCheckOutAddWindow : Window
    {
        public OrderCheckOutAddWindow()
        {
            InitializeComponent();
        }
    }
}
