/*
 * Code-behind for a WPF page with no logic beyond building the controls declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CS
{
    /// <summary>
    /// PreRecordManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class PreRecordManagementPage : Page
    {
        public PreRecordManagementPage()
        {
            InitializeComponent();
        }
    }
}
