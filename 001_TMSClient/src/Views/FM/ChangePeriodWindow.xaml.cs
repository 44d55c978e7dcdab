/*
 * Code-behind for a WPF window whose constructor loads its XAML-declared layout.
 */
using System.Windows;

namespace TMS.Client.Views.FM
{
    /// <summary>
    /// ChangePeriodWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChangePeriodWindow : Window
    {
        public ChangePeriodWindow()
        {
            InitializeComponent();
        }
    }
}
