/*
 * Code-behind for OrderInputQuickPage, which only loads the page's XAML markup.
 */
using System.Windows.Controls;
namespace TMS.Client.Views.OM
{
    /// <summary>
    /// OrderInputQuickPage.xaml 的交互逻辑
    /// </summary>
    public partial class OrderInputQuickPage : Page
    {
        public OrderInputQuickPage()
        {
            InitializeComponent();
        }
    }
}
