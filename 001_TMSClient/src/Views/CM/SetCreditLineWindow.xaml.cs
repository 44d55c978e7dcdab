/*
 * Code-behind for the credit line setting window, where construction only calls
 * InitializeComponent to build the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// SetCreditLineWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SetCreditLineWindow : Window
    {
        public SetCreditLineWindow()
        {
            InitializeComponent();
        }
    }
}
