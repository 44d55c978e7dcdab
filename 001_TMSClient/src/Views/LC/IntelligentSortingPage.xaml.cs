/*
 * Sorting rule page code-behind: the search button and Enter in the search box each pass the box
 * text to IntelligentSortingViewModel.SearchAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TMS.Client.ViewModels;

namespace TMS.Client.Views.LC
{
    /// <summary>
    /// 智能分拣: 分拣规则
    /// </summary>
    public partial class IntelligentSortingPage : Page
    {
        public IntelligentSortingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按名称查询
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as IntelligentSortingViewModel).SearchAction(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys pass through without searching.
            if (e.Key == Key.Enter)
            {
                // Calls the click handler, so both routes share one search path.
                btnSearch_Click(sender, e);
            }
        }
    }
}
