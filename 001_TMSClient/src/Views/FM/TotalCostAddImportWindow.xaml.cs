/*
 * WPF window code-behind holding no fields or handlers, only the standard XAML initialization
 * call.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// TotalCostAddImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TotalCostAddImportWindow : Window
    {
        public TotalCostAddImportWindow()
        {
            InitializeComponent();
        }
    }
}
