/*
 * WPF page code-behind whose constructor just loads the generated XAML layout, with no added
 * logic.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerInformationSubscribePage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerInformationSubscribePage : Page
    {
        public CustomerInformationSubscribePage()
        {
            this.InitializeComponent();
        }
    }
}
