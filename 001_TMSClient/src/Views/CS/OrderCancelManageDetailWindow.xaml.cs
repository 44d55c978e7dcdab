/*
 * Window code-behind whose constructor only calls InitializeComponent, which builds the elements
 * declared in the matching XAML.
 */
using System.Windows;
using TMS.Client.ViewModels.CS;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderCancelManageDetailWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCancelManageDetailWindow : Window
    {
        public OrderCancelManageDetailWindow()
        {
            InitializeComponent();
        }
    }

}
