/*
 * WPF window code-behind; all it does is build the components declared in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// TotalCostImportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TotalCostImportWindow : Window
    {
        public TotalCostImportWindow()
        {
            InitializeComponent();
        }
    }
}
