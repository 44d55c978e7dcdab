/*
 * Price list page code-behind: a search click or Enter in the search box forwards the box text to
 * PriceListManagementViewModel.SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 价格表管理: 价格表, 分区和重量段价格
    /// </summary>
    public partial class PriceListManagementPage : Page
    {
        public PriceListManagementPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按名称查询
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as PriceListManagementViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is the only key that searches.
            if (e.Key == Key.Enter)
            {
                // Same path as the button; throws if DataContext is not that view model.
                btnSearch_Click(sender, e);
            }
        }
    }
}
