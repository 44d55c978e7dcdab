/*
 * Code-behind for MainNumberSelectWindow; its constructor only loads the XAML layout and adds no
 * logic.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// MainNumberSelectWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainNumberSelectWindow : Window
    {
        public MainNumberSelectWindow()
        {
            InitializeComponent();
        }
    }
}
