namespace TMS.Client.Views.RPT
{
    using System.Windows;

    /// <summary>
    /// ReportVariableWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportVariableWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportVariableWindow"/> class.
        /// </summary>
        public ReportVariableWindow()
        {
            // The controls come from XAML, and this constructor assigns no data context.
            InitializeComponent();
        }
    }
}
