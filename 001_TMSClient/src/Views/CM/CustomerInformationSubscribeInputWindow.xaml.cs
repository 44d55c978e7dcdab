/*
 * Code-behind for a WPF window with no logic of its own; the constructor just builds the
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// CustomerInformationSubscribeInputWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CustomerInformationSubscribeInputWindow : Window
    {      
        public CustomerInformationSubscribeInputWindow()
        {         
            InitializeComponent();
        }
    }
}
