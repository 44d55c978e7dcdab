/*
 * Code-behind for a WPF window whose constructor loads the layout declared in its XAML.
 */
using System.Windows;
using TMS.Client.Util;
using TMS.Client.ViewModels.FM;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// DetailedBillAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DetailedBillAddWindow : Window
    {
        public DetailedBillAddWindow()
        {
            InitializeComponent();
        }
        
    }
}
