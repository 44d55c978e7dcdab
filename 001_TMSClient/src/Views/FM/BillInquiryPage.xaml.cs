/*
 * Code-behind for a WPF page whose constructor loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// BillInquiryPage.xaml 的交互逻辑
    /// </summary>
    public partial class BillInquiryPage : Page
    {
        public BillInquiryPage()
        {
            InitializeComponent();
        }
        
    }
}
