/*
 * Code-behind for BagWindow; its constructor only loads the window's XAML markup.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// BagWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BagWindow : Window
    {
        public BagWindow()
        {
            InitializeComponent();
        }
    }
}
