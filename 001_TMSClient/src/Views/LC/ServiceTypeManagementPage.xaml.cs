/*
 * Service type page code-behind: clicking search or pressing Enter in the search box passes the
 * box text to ServiceTypeManagementViewModel.SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 服务方式管理: 服务方式, 对接参数和成本价
    /// </summary>
    public partial class ServiceTypeManagementPage : Page
    {
        public ServiceTypeManagementPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按名称查询
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ServiceTypeManagementViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a search.
            if (e.Key == Key.Enter)
            {
                // A DataContext of any other type makes the cast null and the call throw.
                btnSearch_Click(sender, e);
            }
        }
    }
}
