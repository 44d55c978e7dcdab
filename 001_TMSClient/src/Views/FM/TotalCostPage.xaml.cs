/*
 * WPF page code-behind with no logic; the constructor only loads the page's XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// TotalCostPage.xaml 的交互逻辑
    /// </summary>
    public partial class TotalCostPage : Page
    {
        public TotalCostPage()
        {
            this.InitializeComponent();
        }
    }
}
