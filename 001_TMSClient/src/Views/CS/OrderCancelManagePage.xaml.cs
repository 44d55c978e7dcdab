/*
 * Page code-behind whose constructor only instantiates the page content declared in its XAML.
 */
using System.Windows.Controls;


namespace TMS.Client.Views.CS
{
    /// <summary>
    /// OrderCancelManagePage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderCancelManagePage : Page
    {
        public OrderCancelManagePage()
        {
            InitializeComponent();
        }
    }

}
