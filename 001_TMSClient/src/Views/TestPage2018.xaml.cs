namespace TMS.Client.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using NPOI.HSSF.UserModel;
    using Spire.Pdf;

    /// <summary>
    /// TestPage2018.xaml 的交互逻辑
    /// </summary>
    public partial class TestPage2018 : Page
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestPage2018"/> class.
        /// </summary>
        public TestPage2018()
        {
            // This builds the controls declared in XAML. The constructor assigns no view model, so
            // bindings depend on the markup.
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
