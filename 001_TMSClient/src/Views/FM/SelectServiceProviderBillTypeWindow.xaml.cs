/*
 * WPF window code-behind that calls InitializeComponent first, since named elements from its
 * markup are unset until then.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// SelectServiceProviderBillTypeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectServiceProviderBillTypeWindow : Window
    {
        public SelectServiceProviderBillTypeWindow()
        {
            InitializeComponent();
        }
    }
}
