/*
 * Page code-behind with a constructor that only builds the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// BillGeneratePage.xaml 的交互逻辑
    /// </summary>
    public partial class BillGeneratePage : Page
    {
        public BillGeneratePage()
        {
            InitializeComponent();
        }
    }

}
