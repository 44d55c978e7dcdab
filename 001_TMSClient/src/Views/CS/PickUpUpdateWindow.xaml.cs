/*
 * Code-behind for a WPF window whose constructor only loads the XAML-declared layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace TMS.Client.Views.CS
{
    /// <summary>
    /// PickUpUpdateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PickUpUpdateWindow : Window
    {
        public PickUpUpdateWindow()
        {
            InitializeComponent();
        }
    }
}
