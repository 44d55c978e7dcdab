/*
 * Code-behind for the indemnity window; the constructor just loads the layout defined in XAML via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Views.CM
{
    /// <summary>
    /// IndemnityWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IndemnityWindow : Window
    {
        public IndemnityWindow()
        {
            InitializeComponent();
        }
    }
}
