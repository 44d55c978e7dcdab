/*
 * Express model list code-behind: clicking search or pressing Enter in the search box hands the
 * box text to ExpressModelListViewModel.SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 线路渠道设置: 快递类型列表和编辑
    /// </summary>
    public partial class ExpressModelListPage : Page
    {
        public ExpressModelListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按名称或代码查询
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ExpressModelListViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key other than Enter does nothing here.
            if (e.Key == Key.Enter)
            {
                // DataContext must be an ExpressModelListViewModel before a search.
                btnSearch_Click(sender, e);
            }
        }
    }
}
