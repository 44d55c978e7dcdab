/*
 * Window code-behind with no logic of its own; the constructor just loads the XAML-declared
 * layout.
 */
using System.Windows;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderCancelManageDetailEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCancelManageDetailEditWindow : Window
    {
        public OrderCancelManageDetailEditWindow()
        {
            InitializeComponent();
        }
    }
}
