/*
 * Loads the report management page and, once its toolbar loads, trims the toolbar's default
 * template.
 */
namespace TMS.Client.Views.RPT
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// ReportManagementPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportManagementPage : Page
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportManagementPage"/> class.
        /// </summary>
        public ReportManagementPage()
        {
            InitializeComponent();
        }

        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            var toolBar = sender as ToolBar;
            // Template parts are found by name. If the template lacks a part, the cast yields null
            // and that step is skipped.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                // Collapsing this grid hides the toolbar's overflow button.
                overflowGrid.Visibility = Visibility.Collapsed;
            }

            var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                // Zero margin lets the items use the space that was kept beside the now-hidden
                // overflow part.
                mainPanelBorder.Margin = new Thickness(0);
            }
        }
    }
}
