/*
 * WPF page code-behind; the constructor only builds the page from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerPricePage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerPricePage : Page
    {
        public CustomerPricePage()
        {
            InitializeComponent();
        }
    }
}
