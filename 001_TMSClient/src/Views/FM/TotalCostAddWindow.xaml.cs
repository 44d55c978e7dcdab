/*
 * Code-behind for a WPF window whose constructor does nothing beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// TotalCostAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TotalCostAddWindow : Window
    {
        public TotalCostAddWindow()
        {
            InitializeComponent();
        }
    }
}
