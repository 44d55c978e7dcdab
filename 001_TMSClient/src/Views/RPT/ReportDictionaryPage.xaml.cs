/*
 * Code-behind for ReportDictionaryPage; its constructor only loads the page's XAML markup.
 */
using System.Windows.Controls;

namespace TMS.Client.Views.RPT
{
    /// <summary>
    /// ReportDictionaryPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportDictionaryPage : Page
    {
        public ReportDictionaryPage()
        {
            InitializeComponent();
        }
    }
}
