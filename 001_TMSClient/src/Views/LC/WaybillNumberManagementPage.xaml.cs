/*
 * Waybill number page code-behind: the search button and Enter in the search box both give the raw
 * box text, even empty, to WaybillNumberManagementViewModel.SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 运单号管理
    /// </summary>
    public partial class WaybillNumberManagementPage : Page
    {
        public WaybillNumberManagementPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按运单号查询, 为空时查询全部
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as WaybillNumberManagementViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter searches.
            if (e.Key == Key.Enter)
            {
                // Shares the button's path, so both behave the same.
                btnSearch_Click(sender, e);
            }
        }
    }
}
