/*
 * Page code-behind; the constructor does nothing beyond calling InitializeComponent to build the
 * markup-defined page.
 */
using System.Windows;
using System.Windows.Controls;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// CostInquiryPage.xaml 的交互逻辑
    /// </summary>
    public partial class CostInquiryPage : Page
    {
        public CostInquiryPage()
        {
            InitializeComponent();
        }
        
    }

}
