using System.Windows;
using System.Windows.Controls;
using TMS.Client.ViewModel;
using TMS.Client.Views.UC;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerDataManagementListPage.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerDataManagementPage : Page
    {
        /// <summary>
        /// All page content comes from the markup, which InitializeComponent loads before anything
        /// else can use it.
        /// </summary>
        public CustomerDataManagementPage()
        {
            InitializeComponent();
        }
    }
}
