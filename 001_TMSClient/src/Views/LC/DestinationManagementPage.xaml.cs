/*
 * Destination page code-behind: the search button and Enter in the search box both send the box
 * text to the view model's SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 目的地管理
    /// </summary>
    public partial class DestinationManagementPage : Page
    {
        public DestinationManagementPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按名称或代码查询
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as DestinationManagementViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter searches; other keys are left alone.
            if (e.Key == Key.Enter)
            {
                // Needs DataContext set to a DestinationManagementViewModel.
                btnSearch_Click(sender, e);
            }
        }
    }
}
