/*
 * Code-behind for a WPF window; creating it loads the element tree declared in the matching XAML
 * file.
 */
using NPOI.HSSF.Record;
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceProviderChooseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceProviderChooseWindow : Window
    {
        public ServiceProviderChooseWindow()
        {
            InitializeComponent();          
        }
    }
}
