/*
 * Code-behind for a WPF window; the constructor loads the XAML layout and adds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ServiceAddWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ServiceAddWindow : Window
    {
        public ServiceAddWindow()
        {
            InitializeComponent();
         
        }
    }
}
