/*
 * List page for user management whose search button forwards the typed text to the page's view
 * model.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CF
{
    /// <summary>
    /// UserManagementListPage.xaml 的交互逻辑
    /// </summary>
    public partial class UserManagementListPage : Page
    {
        public UserManagementListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext must already be a UserManagementListViewModel; the text box content is
        /// passed on exactly as typed.
        /// </summary>
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // 按姓名或账号搜索
            (DataContext as TMS.Client.ViewModels.UserManagementListViewModel).SearchAction(txtSearch.Text);
        }
    }
}
