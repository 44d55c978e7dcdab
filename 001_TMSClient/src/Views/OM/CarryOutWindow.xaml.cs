/*
 * Code-behind for CarryOutWindow, whose constructor just loads the XAML-defined layout.
 */
using System.Windows;

namespace TMS.Client.Views.OM
{
    /// <summary>
    /// CarryOutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CarryOutWindow : Window
    {
        public CarryOutWindow()
        {
            InitializeComponent();
        }
    }
}
