namespace TMS.Client.Views.RPT
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// ReportRunPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportRunPage : Page
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRunPage"/> class.
        /// </summary>
        public ReportRunPage()
        {
            InitializeComponent();
        }

        private void DataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // This is an exact, case-sensitive match, so only a property named IsSelected is
            // hidden.
            if (e.PropertyName.Equals("IsSelected"))
            {
                // The column is collapsed rather than cancelled, so it exists but takes no space.
                e.Column.Visibility = Visibility.Collapsed;
            }
        }
    }
}
