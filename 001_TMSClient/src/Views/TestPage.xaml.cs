/*
 * Code-behind for TestPage, whose constructor only loads the page's XAML and adds no behavior.
 */
using System.Speech.Synthesis;
using System.Windows;
using System.Windows.Controls;
using NPOI.HSSF.UserModel;

namespace TMS.Client.Views
{
    /// <summary>
    /// TestPage.xaml 的交互逻辑
    /// </summary>
    public partial class TestPage : Page
    {
        public TestPage()
        {
            InitializeComponent();
        }
    }
}
